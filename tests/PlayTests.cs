/*
 * Plays short scenes through Stage, each of which sets up a player, a wind and a stone and runs
 * one update of every task per Step. The tests check falling, the jump's frame count with and
 * without holding, the wind's push and the stone's turning. The state is read back after each
 * step.
 */
using System.IO;
using Xunit;

public class PlayTests
{
    [Fact]
    public void FallActsOnlyOffTheGround()
    {
        Stage stage = new Stage(false);
        stage.Step();
        // On the first step the ground contact set in the constructor still holds, so there is no
        // fall; the second step sees -5 on y.
        Assert.Equal(0f, stage.player.velocity.y);
        stage.Step();
        Assert.Equal("(0.00, -5.00, 0.00)", stage.player.velocity.ToString());

        // Walking off a ledge, with no jump, falls too.
        stage = new Stage(false);
        // Invokes OnTriggerExit with a null argument, so the player leaves the ground without
        // jumping.
        stage.groundCheck.gameObject.SendMessage("OnTriggerExit");
        stage.Step();
        Assert.Equal(("(0.00, -5.00, 0.00)", false), (stage.player.velocity.ToString(), stage.jumper.canJump));
    }

    [Fact]
    public void JumpCountsDownItsFramesOnlyFromTheGround()
    {
        Stage stage = new Stage(false);
        stage.Step();
        Assert.Equal((1f, 2, true, false), (stage.trigger.jumpVelocity.Value, stage.jumper.addFlames, stage.jumper.canJump, stage.groundCheck.onGround));

        for (int step = 2; step <= 4; step++)
        {
            stage.Step();
            // For steps 2, 3 and 4 this expects addFlames of 1, 0 and -1, with canJump still true;
            // the next step makes canJump false.
            Assert.Equal((1f, 3 - step, true), (stage.trigger.jumpVelocity.Value, stage.jumper.addFlames, stage.jumper.canJump));
        }
        stage.Step();
        Assert.Equal((-1, false), (stage.jumper.addFlames, stage.jumper.canJump));
    }

    [Fact]
    public void HoldAddsTwoFramesEveryAddFlamesPlusOneUpdates()
    {
        Stage stage = new Stage(true);
        // With JumpHpld the count runs 4, 3, 2, 1, then goes back up by one and counts down again.
        int[] frames = { 4, 3, 2, 1, 2, 1, 0, -1, 0 };
        foreach (int expected in frames)
        {
            stage.Step();
            Assert.Equal(expected, stage.jumper.addFlames);
        }
    }

    [Fact]
    public void WindMovesItselfAndPushesOnlyWhatHasARigidbody()
    {
        Stage stage = new Stage(false);
        stage.Step();
        Assert.Equal("(0.02, 0.00, 0.00)", stage.wind.velocity.ToString());
        // One step gives 0.02 for the wind and 0.20 for the player, which is speed 1 and power 10
        // times Rigidbody.AddForce's 0.02.
        Assert.Equal("(0.20, 0.00, 0.00)", stage.player.velocity.ToString());
    }

    [Fact]
    public void TurningStoneLogsItsNameAndTurnsEachUpdate()
    {
        Stage stage = new Stage(false);
        StringWriter log = new StringWriter();
        // Console output is captured so that the stone task's log lines can be compared.
        System.Console.SetOut(log);
        for (int update = 0; update < 3; update++)
        {
            stage.tasks[1].OnUpdate();
        }
        // Standard output is restored with AutoFlush on, so later logging in the run still
        // appears.
        System.Console.SetOut(new StreamWriter(System.Console.OpenStandardOutput()) { AutoFlush = true });

        Assert.Equal("Stone\nStone\nStone\n", log.ToString());
        // Three turns of 30° make 90° about y, and Transform.forward gives (sin 90°, 0, cos 90°) =
        // (1, 0, 0).
        Assert.Equal("(1.00, 0.00, 0.00)", stage.stone.forward.ToString());
    }
}
