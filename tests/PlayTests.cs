/*
 * Drives the game through Play.Type commands and checks the status lines it prints. Each test
 * reloads the scene through its own Begin, which keeps a single wanderer at a chosen point so that
 * distances and counts are fixed.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class PlayTests
{
    // Spawns the wanderers and keeps the first alone, at (x, y).
    static void Begin(float x, float y)
    {
        Play.Begin();
        // One frame lets the behaviours laid out at frame 0 run Start before the friends are
        // looked up.
        Play.Type("wait 0.02");
        var friends = GameObject.scene.Where(o => o.tag == "Friend").ToList();
        friends[0].transform.position = new Vector2(x, y);
        friends.Skip(1).ToList().ForEach(MonoBehaviour.Destroy);
    }

    [Fact]
    public void TheThirdShoutWinsAWandererThatFollowsHomeAndScores()
    {
        Begin(2, 0);
        Assert.EndsWith("following 0", Play.Type("space") + Play.Type("space"));
        Assert.EndsWith("following 1", Play.Type("space"));
        Play.Type("right 2");
        Assert.Contains("player (10, 0)  nearest (9, 0)", Play.Type("wait 5"));
        Play.Type("left 2");
        Play.Type("down 1.2");
        Assert.Contains("score 01  player (0, -6)  nearest none", Play.Type("wait 5"));
        Assert.Contains("player (0, -40)", Play.Type("down 10"));
        // At one point per call, 97 calls on top of the 01 already won make 98, and one more makes
        // the 99 that ends the game.
        for (int i = 0; i < 97; i++) Play.manager.UpdateScore();
        Assert.DoesNotContain("over", Play.Type("wait"));
        Play.manager.UpdateScore();
        Assert.EndsWith("game over, score 99", Play.Type("wait"));
    }

    [Fact]
    public void TheYearEndsAfterDecAndSpaceRestartsWith99Wanderers()
    {
        Begin(30, 30);
        Play.Type("right");
        Assert.Equal("Dec  score 00  player (5, 0)  nearest (30, 30)  following 0", Play.Type("wait 109"));
        Assert.Contains("game over", Play.Type("wait 10"));
        // Space at game over gives Jan, 00 and the player at the origin, with no wanderers until a
        // frame has run.
        Assert.Equal("Jan  score 00  player (0, 0)  nearest none  following 0", Play.Type("space"));
        Play.Type("wait 0.02");
        var friends = GameObject.scene.Where(o => o.tag == "Friend").Select(o => o.transform).ToList();
        Assert.Equal(99, friends.Count);
        Assert.True(friends.All(f => f.parent.GetComponent<GameSpawner_script>() != null && f.GetComponent<Friend_script>().head.transform.parent == f
            && new[] { f.position.x, f.position.y }.All(c => c == (int)c && c >= -40 && c < 40)));
    }
}
