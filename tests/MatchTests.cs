// Played through the host: a match, its end, pause and the challenge, and
// the branches they rest on. Touches are screen pixels: y 280 puts the paddle at its rest line
// (z -0.76), y 330 pushes it forward to z -0.38. The computer plays at random, so the points are
// made certain: a straight serve comes back and passes a paddle held aside, a cross serve is out
// of the computer's reach.
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>
/// Each test boots the host, either through Match or directly, and drives the game with Run; the
/// tests then search Run's printed output for the audio and ad lines. Point requires exactly one
/// point after its commands, so the tests preset GameController's scores to reach match point or
/// deuce quickly. Results are read back from the score texts, the panels shown and PlayerPrefs.
/// </summary>
public class MatchTests : Play
{
    // The paddle behind the ball, then a tap pushed forward: a straight serve.
    static readonly string[] Straight = { "down 640 280", "wait 1.5", "up", "down 640 330", "up" };
    // The same tap pushed forward and to the right.
    static readonly string[] Cross = { "down 640 280", "wait 1.5", "up", "down 780 330", "up" };
    // The paddle held far right, out of the ball's way.
    const string Aside = "down 1279 280";

    static GameController Game => GameController.instance;

    static Vector3 Ball => Obj("PingPong").transform.position;

    static bool Shown(string path) => Obj(path).activeInHierarchy;

    /// <summary>
    /// Parses the number shown on the score text, so it checks what the UI displays rather than
    /// GameController's fields.
    /// </summary>
    static int Score(string side) => int.Parse(Obj(side + "Score").GetComponent<Text>().text);

    static int Points => Game.playerScore + Game.enemyScore;

    /// <summary>
    /// Each call starts a fresh host; the 0.1 s wait lets the loaded scene run before the test
    /// acts.
    /// </summary>
    void Match(string scene = GameData.SCENE_CLASSIC_EN)
    {
        Host.Boot();
        Run("load " + scene, "wait 0.1");
    }

    // Runs the commands, then frames until the score texts change.
    string Point(params string[] commands)
    {
        int before = Points;
        string printed = Run(commands);
        // At most 40 waits of 0.25 s, so the point must come within 10 s of game time; the assert
        // fails on no point and on two.
        for (int i = 0; i < 40 && Points == before; i++) printed += Run("wait 0.25");
        Assert.Equal(before + 1, Points);
        return printed;
    }

    [Fact]
    public void TouchMovesThePaddleAndAServedBallIsPlayedOutAndScored()
    {
        // Set before the scene loads; the camera x range checked after the serve expects the
        // follow camera to be on.
        PlayerPrefs.SetInt(GameData.key_followCamera, 1);
        Match();
        // x 800 is 160 px right of the 640 centre, which the asserts expect to put the paddle
        // between x 0.3 and 0.7.
        Run("down 800 280");
        Assert.InRange(Obj("Player").transform.position.x, 0.3f, 0.7f);
        Assert.InRange(Obj("Player").transform.position.z, -0.8f, -0.7f);

        Run("wait 1.5");
        // The tuple compare needs the shadow's y and z to be exactly 1.25 and -0.5.
        Assert.Equal((Ball.x, 1.25f, -0.5f), (Obj("Shadow").transform.position.x, Obj("Shadow").transform.position.y, Obj("Shadow").transform.position.z));
        string served = Run("up", "down 800 330", "up", "wait 0.5");
        Assert.Contains("audio: ball_paddle", served);
        Assert.Contains("audio: ball_table", served);
        Assert.True(Ball.z > 0f);
        Assert.InRange(Obj("Main Camera").transform.position.x, 0.05f, 0.25f);
        Assert.InRange(Obj("PlayerSpin").GetComponent<Image>().fillAmount, 0.03f, 0.1f);

        // With the paddle aside the return goes by for a point, after which the spin meter is
        // empty and the ball is back at z -0.55, to two decimals.
        Point(Aside);
        Assert.Equal(0f, Obj("PlayerSpin").GetComponent<Image>().fillAmount);
        Assert.Equal(-0.55f, Ball.z, 2);
    }

    [Fact]
    public void AWonMatchUnlocksAndNextLoadsTheNextOpponentALostOneShowsOver()
    {
        Match();
        // At 10 to 4 the next point wins the match; the extra 1.1 s lets the pass panel appear.
        Game.playerScore = 10;
        Game.enemyScore = 4;
        string won = Point(Cross) + Run("wait 1.1");
        Assert.Equal(11, Score("Player"));
        Assert.Contains("audio: big_applause", won);
        Assert.True(Shown("Canvas/Pass"));
        Assert.Equal(1, PlayerPrefs.GetInt(GameData.key_lockNovice + 0, 0));

        Run("click Canvas/Pass/NextBtn", "wait 0.1");
        Assert.Equal(2, PlayerPrefs.GetInt(GameData.key_oppCountry, 0));
        Assert.Equal("Flag2", Obj("EnemyCountry").GetComponent<Image>().sprite.name);
        Assert.False(Shown("Canvas/Pass"));

        // After Next, giving the computer 10 means the straight serve that comes back past the
        // paddle held aside loses the match at 11.
        Game.enemyScore = 10;
        string lost = Point(Straight.Append(Aside).ToArray()) + Run("wait 0.1");
        Assert.Equal(11, Score("Enemy"));
        Assert.Contains("audio: boo", lost);
        Assert.True(Shown("Canvas/Over"));
    }

    [Fact]
    public void PauseStopsTheBallResumeRestartsItAndHomeReachesAWorkingMenu()
    {
        Match();
        Run(Straight);
        // Escape pauses with timeScale 0, so the following second of waiting must leave the ball
        // exactly where it was.
        Run("wait 0.3", "key Escape");
        Assert.True(Shown("Canvas/Pause"));
        Assert.Equal(0f, Time.timeScale);
        Vector3 paused = Ball;
        Run("wait 1");
        Assert.Equal(paused, Ball);

        Run("key Escape", "wait 0.1");
        Assert.False(Shown("Canvas/Pause"));
        Assert.NotEqual(paused, Ball);

        Vector3 paddle = Obj("Player").transform.position;
        // A touch near the top right corner, lifted before the pause button is clicked, must leave
        // the paddle where it was; the click pauses again.
        Run("down 1230 670", "up", "click Canvas/Game/PauseBtn");
        Assert.Equal(paddle, Obj("Player").transform.position);
        Assert.Equal(0f, Time.timeScale);
        Run("click Canvas/Pause/HomeBtn", "wait 0.1");
        Assert.Equal(GameData.SCENE_MAIN_EN, UnityEngine.SceneManagement.SceneManager.GetActiveScene().name);
        Assert.Contains("ad: interstitial", Run("click StartBtn", "wait 0.5"));
        Assert.False(Obj("Main").activeSelf);
    }

    [Fact]
    public void ChallengeScoresEachReturnKeepsTheBestAndARevivedGameGoesOn()
    {
        Match(GameData.SCENE_CHALLENGE_EN);
        // In the challenge each return counts, so from 5 one return shows 6 and beats the stored
        // best.
        Game.playerScore = 5;
        Run(Straight);
        Run("wait 0.8");
        Assert.Equal("6", Obj("CurrentScore").GetComponent<Text>().text);
        Assert.Equal(6, PlayerPrefs.GetInt("BEST", 0));

        Run(Aside);
        // Holding the paddle aside misses the next ball; up to 5 s are waited for the revive
        // panel.
        for (int i = 0; i < 20 && !Shown("Canvas/Revive"); i++) Run("wait 0.25");
        Assert.True(Shown("Canvas/Revive"));
        Assert.Contains("ad: rewarded video watched", Run("up", "click Canvas/Revive/ReviveBG/ReviveBtn", "wait 1.2"));
        Assert.False(Shown("Canvas/Revive"));
        Assert.Equal(-0.55f, Ball.z, 2);
        Assert.Equal(-0.74f, Obj("Player").transform.position.z, 2);

        // After a revive, Escape pauses instead of ending the game.
        Run("key Escape");
        Assert.True(Shown("Canvas/Pause"));
        Assert.False(Shown("Canvas/Over"));

        Run("click Canvas/Pause/RetryBtn", "wait 0.1");
        Assert.Equal("6", Obj("BestScore").GetComponent<Text>().text);
    }

    [Fact]
    public void ServiceChangesEveryTwoPointsThenEveryPointAtDeuceUntilTwoClear()
    {
        Match();
        // At 9 all the serve changes after two points and then after every point. A ball below z 0
        // means the player serves next, where Straight with Aside gives the point away; above z 1
        // the computer serves, and Aside alone loses.
        Game.playerScore = 9;
        Game.enemyScore = 9;
        string[] straightAside = Straight.Append(Aside).ToArray();
        Point(straightAside);
        Assert.True(Ball.z < 0f);
        Point(Cross);
        Assert.Equal(10, Score("Player"));
        Assert.True(Ball.z > 1f);
        Point(Aside);
        Assert.True(Ball.z < 0f);
        Point(Cross);
        Assert.True(Ball.z > 1f);
        Assert.False(Shown("Canvas/Pass"));
        Point(Aside);
        Point(straightAside);
        Run("wait 0.1");
        // 11 to 13 is two clear, so the computer wins the match.
        Assert.Equal(13, Score("Enemy"));
        Assert.True(Shown("Canvas/Over"));
    }

    [Fact]
    public void ABallOutOfPlayScoresAgainstTheSideThatHitItOut()
    {
        Match();
        // A swipe from behind the ball, served from beside the table: it touches nothing.
        string[] swipe = new[] { "down 1020 260", "wait 1.5" }.Concat(Enumerable.Repeat("move 1020 262", 14)).Append("move 1020 340").ToArray();
        string served = Point(swipe);
        Assert.Contains("audio: ball_paddle", served);
        Assert.DoesNotContain("audio: ball_table", served);
        Assert.Equal(1, Score("Enemy"));

        // A ball coming back from the computer's side beside the table.
        Run("up", "wait 1");
        // The ball is put into play by hand as a free body moving at 3 m/s toward the player from
        // x 1.2; Physics.Step adds no gravity, so it travels straight along z.
        Obj("PingPong").GetComponent<BallController>().state = BallState.DuringMove;
        var body = Obj("PingPong").GetComponent<Rigidbody>();
        body.isKinematic = false;
        body.velocity = new Vector3(0f, 0f, -3f);
        body.transform.position = new Vector3(1.2f, 1.5f, 1.5f);
        Point("wait 0.1");
        Assert.Equal(1, Score("Player"));
    }

    [Fact]
    public void TheLastOpponentsPassPanelHasNoNextButton()
    {
        Host.Boot();
        Run("wait 0.1");
        // Saved before the scene loads, so the match opens against opponent 10.
        GameData.saveoppCountry(10);
        Run("load " + GameData.SCENE_CLASSIC_EN, "wait 0.1");
        // Setting the state by hand shows the pass panel without a won match, so no novice slot
        // has been unlocked.
        GameState.state = GameState.State.nextLevel;
        Run("wait 0.1");
        Assert.True(Shown("Canvas/Pass"));
        Assert.False(Obj("Canvas/Pass/NextBtn").activeSelf);
        Assert.True(GameData.locksNovice.All(locked => locked));
    }
}
