using System;
using UnityEngine;
using Xunit;

public class ExtrasTests : SceneTest
{
    [Fact]
    public void DailyBonusOpensItsCanvasAndMovesTheDayBack()
    {
        var daily = Add<DailyBonusExample>("Daily bonus");
        daily.OnOpen();
        Assert.Contains(UnityEngine.Object.FindObjectsOfType<Transform>(), t => t.name == "DailyBonusCanvas(Clone)");

        // The first call stores today's day of year and clears the reward flag. The second moves
        // the stored day back by one.
        PlayerPrefs.SetInt("HasGotReward", 1);
        daily.OneDayLater();
        Assert.Equal((DateTime.Now.DayOfYear, 0), (PlayerPrefs.GetInt("NowDay"), PlayerPrefs.GetInt("HasGotReward")));
        daily.OneDayLater();
        Assert.Equal(DateTime.Now.AddDays(-1).DayOfYear, PlayerPrefs.GetInt("NowDay"));
    }

    [Fact]
    public void DayItemFiresTheRewardsItIsAskedForAndRunsCallbacks()
    {
        var day = Add<OneDayItem>("Day");
        string fired = "";
        day.todayReward.AddListener(() => fired += "normal ");
        day.watchADsReward.AddListener(() => fired += "ad ");
        // No arguments fires only the normal event, (false, true) only the ad one, and (true,
        // true) both.
        day.InvokeRewardEvent();
        day.InvokeRewardEvent(false, true);
        day.InvokeRewardEvent(true, true);
        // These run only their callbacks and fire no reward event.
        day.GetNomalReward(() => fired += "normal-callback ");
        day.GetADsReward(() => fired += "ad-callback");
        Assert.Equal("normal ad normal ad normal-callback ad-callback", fired);
    }

    [Fact]
    public void ColourDataIsTruncatedRgbWithOpaqueAlpha()
    {
        var colour = Add<GetColorData>();
        // 0.5 × 255 = 127.5 is truncated to 127, and alpha 0 is still written as 255.
        colour.nowColor = new Color(0.5f, 1, 0, 0);
        colour.GetColor();
        Assert.Equal("127,255,0,255", colour.colordata);
    }

    [Fact]
    public void SoundButtonPlaysItsClickOnPointerDown()
    {
        var button = Add<ButtonSoundOnClick>("Button");
        button.click = new AudioClip();
        // After one frame the source holds the clip but is not playing.
        Engine.Frame();
        var source = button.GetComponent<AudioSource>();
        Assert.Same(button.click, source.clip);
        Assert.False(source.isPlaying);
        button.OnPointerDown(null);
        Assert.True(source.isPlaying);
    }
}
