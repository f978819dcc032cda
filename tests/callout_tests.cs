/*
 * Presses the callout buttons of the game scene's callouts object through typed lines and checks
 * which clips print as playing. The constructor loads the game scene and clears the output, so
 * each test sees only what its own lines print. Cases cover the clip each call picks, a clip held
 * back while another plays, the sound mute and an out-of-range mans_left index.
 */
using Xunit;

public class callout_tests : scene_test
{
    public callout_tests()
    {
        play("load game");
        clear_output();
    }

    [Theory]
    [InlineData("play_looser", "looser"), InlineData("play_mission_accomplished", "mission_accom_"), InlineData("play_open_fire", "open_fire")]
    [InlineData("play_random_military_sound", "random_military_sound"), InlineData("play_request_air_support", "request_air_support")]
    [InlineData("play_under_heavyfire", "under_heavy_fire"), InlineData("play_spotted_sound", "spotted_sound")]
    [InlineData("play_generic_mission_fail", "generic_mission_fail_"), InlineData("play_wave_sound", "wave_sounds_")]
    [InlineData("play_youare_notforjob", "you_not_forjob"), InlineData("play_you_spotted", "you_are_spotted_")]
    [InlineData("play_youare_notgood", "you_are_notgood"), InlineData("play_dont_waste_bulet", "dont_waste_bullet_")]
    [InlineData("play_golden_shot", "golden_bullet_"), InlineData("play_head_shot", "head_shot"), InlineData("play_kill_em_all", "kill_them_all_")]
    [InlineData("play_kill_them_all", "kill_them_all_"), InlineData("play_shoot_for_head", "shoot_for_head"), InlineData("play_try_again", "try_again")]
    [InlineData("try_some_othertime", "try_some_time"), InlineData("play_fire_sound", "fire"), InlineData("play_mans_left 1", "mans_left_1")]
    public void each_callout_plays_its_clip(string call, string clip)
    {
        play("callouts " + call);
        // Clip arrays are wired as name_0 to name_2, so an expected name ending in an underscore
        // matches whichever one is picked, and Assert.Single also fails if one call plays two
        // clips.
        Assert.StartsWith("plays " + clip, Assert.Single(output.ToString().Split('\n'), line => line.StartsWith("plays ")));
    }

    [Fact]
    public void a_second_clip_waits_for_the_one_playing_and_a_third_plays_at_once()
    {
        // Each wired clip lasts one second: open_fire is held while head_shot plays, try_again is
        // not, and a one-second wait lets open_fire through.
        play("callouts play_head_shot", "callouts play_open_fire", "callouts play_try_again");
        Assert.Contains("plays try_again", output.ToString());
        Assert.DoesNotContain("plays open_fire", output.ToString());
        clear_output();
        play("wait 1");
        Assert.Contains("plays open_fire", output.ToString());
    }

    [Fact]
    public void nothing_plays_while_sound_is_muted()
    {
        GameManager1.isSoundMute = true;
        play("callouts play_head_shot", "callouts play_looser", "callouts play_wave_sound", "callouts play_mans_left 0", "gui paused_btn_pressed");
        Assert.DoesNotContain("plays", output.ToString());
    }

    [Fact]
    public void mans_left_out_of_range_only_logs()
    {
        // Index 5 is beyond the three wired mans_left clips, so the call only logs.
        play("callouts play_mans_left 5");
        Assert.Contains("check mans left array!", output.ToString());
        Assert.DoesNotContain("plays", output.ToString());
    }
}
