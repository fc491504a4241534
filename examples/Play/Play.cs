// Does the engine's part: lays out GameScene, runs frames, reads keys, prints the screen.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public static class Play
{
    public static GameManager_script manager;
    static GameObject player;
    /// <summary>
    /// Collider pairs overlapping at the end of the last frame, in both orders; Frame checks it to
    /// choose Enter or Stay.
    /// </summary>
    static HashSet<(Collider2D a, Collider2D b)> touching = new();

    public static void Main()
    {
        Begin();
        while (Console.ReadLine() is { } line) Console.WriteLine(Type(line));
    }

    public static void Begin()
    {
        // Registered before loading, as LoadScene empties the scene and then calls the layout by
        // this name.
        SceneManager.layouts["GameScene"] = Layout;
        SceneManager.LoadScene("GameScene");
    }

    static GameObject Add(string tag = "", float radius = 0, bool active = true, Transform parent = null)
    {
        var o = new GameObject(tag) { activeSelf = active };
        o.transform.parent = parent;
        if (radius > 0) o.AddComponent<Collider2D>().radius = radius;
        return o;
    }

    static void Layout()
    {
        manager = Add().AddComponent<GameManager_script>();
        manager.txtScore = new Text { text = "00" };
        manager.txtMonth = new Text { text = "Jan" };
        manager.txtScoreGameOver = new Text();
        (manager.panelGameOver = Add(active: false)).AddComponent<GameOver_script>();
        player = Add();
        player.AddComponent<Rigidbody2D>();
        var p = player.AddComponent<Player_script>();
        p.speed = 5;
        p.boundary = new Boundary { xMin = -40, xMax = 40, yMin = -40, yMax = 40 };
        (p.playerShout = Add("PlayerShout", 3, false, player.transform)).AddComponent<PlayerShout_script>();
        Add("Home", 2).transform.position = new Vector2(0, -6);
        var friend = Add("Friend", 0.5f);
        friend.AddComponent<Animator>();
        // The inactive head is a child held in a field, so Copy duplicates it with each spawned
        // friend.
        friend.AddComponent<Friend_script>().head = Add(active: false, parent: friend.transform);
        Add().AddComponent<GameSpawner_script>().friendShip = new[] { friend };
        // The spawner keeps the destroyed friend, so only copies made from it take part in frames.
        MonoBehaviour.Destroy(friend); // a prefab: out of the scene
    }

    public static string Type(string line)
    {
        // The padding fills missing counts: "left" becomes "left 1 1", so a bare command runs one
        // second.
        var words = (line + " 1 1").Split(' ', StringSplitOptions.RemoveEmptyEntries);
        var key = words[0];
        Input.horizontal = key == "left" ? -1 : key == "right" ? 1 : 0;
        Input.vertical = key == "down" ? -1 : key == "up" ? 1 : 0;
        Input.space = key == "space";
        // Space runs one frame; others run seconds / deltaTime frames, e.g. "down 1.2" gives 1.2 /
        // 0.02 = 60. Keys other than the four directions zero both axes.
        for (int i = 0; i < (Input.space ? 1 : MathF.Round(float.Parse(words[1]) / Time.deltaTime)); i++) Frame();
        var friends = GameObject.scene.Where(o => o.tag == "Friend").ToList();
        // With no friends MinBy gives null, which Pos prints as "none".
        var nearest = friends.MinBy(f => Vector2.Distance(f.transform.position, player.transform.position));
        return $"{manager.txtMonth.text}  score {manager.txtScore.text}  player {Pos(player)}  nearest {Pos(nearest)}"
            + $"  following {friends.Count(f => f.GetComponent<Friend_script>().head.activeSelf)}"
            + (manager.panelGameOver.activeSelf ? $"  game over, score {manager.txtScoreGameOver.text}" : "");
    }

    static string Pos(GameObject o) => o == null ? "none" : $"({(int)MathF.Round(o.transform.position.x)}, {(int)MathF.Round(o.transform.position.y)})";

    // Active and not made in this frame.
    static List<T> Live<T>() => GameObject.scene.Where(o => o.made < Time.frameCount && o.activeInHierarchy).SelectMany(o => o.components.OfType<T>()).ToList();

    static void Frame()
    {
        Time.frameCount++;
        // Objects made this frame are skipped by Live, so spawned ones start the frame after.
        foreach (var b in Live<MonoBehaviour>().Where(b => !b.started)) { b.started = true; b.Call("Start"); }
        // Live is rebuilt for each pass, so objects switched on during Update already get
        // FixedUpdate.
        foreach (var name in new[] { "Update", "FixedUpdate" }) Live<MonoBehaviour>().ForEach(b => b.Call(name));
        Live<Rigidbody2D>().ForEach(body => body.position += body.velocity * Time.deltaTime);
        var c = Live<Collider2D>();
        // Colliders touch when their centres are nearer than the sum of their radii; each pair
        // comes both ways, so both sides are told.
        var now = c.SelectMany(a => c.Where(b => a != b && Vector2.Distance(a.transform.position, b.transform.position) < a.radius + b.radius), (a, b) => (a, b)).ToHashSet();
        foreach (var (a, b) in now) a.gameObject.SendMessage(touching.Contains((a, b)) ? "OnTriggerStay2D" : "OnTriggerEnter2D", b);
        // The clips are not in the project: the shout's ends with its frame, GotHome's at once.
        Live<PlayerShout_script>().ForEach(shout => shout.DeActivateGameObject());
        foreach (var a in Live<Animator>()) if (a.trigger == "GotHome") a.gameObject.SendMessage("DestroyObj");
        // Pairs with an inactive side are dropped, so reactivation sends Enter again; no exit
        // message is sent.
        touching = now.Where(p => p.a.gameObject.activeInHierarchy && p.b.gameObject.activeInHierarchy).ToHashSet();
        Time.time = Time.frameCount * Time.deltaTime;
        // A call is due within half a frame of its time, so float drift cannot push it a frame
        // late; adding the rate schedules the next one.
        foreach (var b in Live<MonoBehaviour>())
            foreach (var (name, due) in b.invokes.Where(i => Time.time + Time.deltaTime / 2 >= i.Value[0]).ToList()) { due[0] += due[1]; b.Call(name); }
    }
}
