/*
 * Keeps the score and month display, and ends the game by copying the score to the game-over panel
 * and showing it. Start sets the static current reference and calls ChangeMonth every 10 seconds,
 * starting after 10.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class GameManager_script : MonoBehaviour
{
    public static GameManager_script current;
    public Text txtScore;
    public Text txtMonth;
    public Text txtScoreGameOver;
    public GameObject panelGameOver;

    private string[] months = new string[] {"Jan", "Feb", "Mar", "Apr", "May", "Jun", "Jul", "Aug", "Sept", "Oct", "Nov", "Dec"};
    
    private int score = 0;
    int month = 0;
    
    // Start is called before the first frame update
    void Start()
    {
        current = this;
        InvokeRepeating("ChangeMonth", 10, 10);
    }

    public void UpdateScore()
    {
        score += 1;
        txtScore.text = score.ToString("00");
        // The game ends exactly when the score reaches 99.
        if (score == 99)
        {
            CancelInvoke("ChangeMonth");
            txtScoreGameOver.text = txtScore.text;
            panelGameOver.SetActive(true);
        }
    }

    public void ChangeMonth()
    {
        month++;

        // Calls 1 to 11 show Feb to Dec. On the twelfth call month is 12, equal to Length, so the
        // display resets to Jan and the game ends.
        if (months.Length > month)
            txtMonth.text = months[month];
        else
        {
            txtMonth.text = months[0];
            CancelInvoke("ChangeMonth");
            txtScoreGameOver.text = txtScore.text;
            panelGameOver.SetActive(true);
        }

    }

    public void RestartGame()
    {
        SceneManager.LoadScene("GameScene");
    }
}
