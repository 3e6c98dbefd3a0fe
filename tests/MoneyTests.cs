using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class MoneyTests : SceneTest
{
    static Text MoneyDisplay()
    {
        var text = Add<Text>("Money");
        text.gameObject.AddComponent<moneyShow>();
        return text;
    }

    [Fact]
    public void ShowsTheMoneyAtOnceThenFollowsItUntilDisabled()
    {
        Main.Sington().GetUserData().money = 100;
        var text = MoneyDisplay();
        // The current money is shown as soon as the display is created.
        Assert.Equal("100", text.text);

        Main.Sington().GetUserData().money = 250;
        // A change is counted up over about a second: partway at 0.6 s and reached by 1.0 s.
        Engine.Run(0.6f);
        Assert.NotEqual("100", text.text);
        Engine.Run(0.4f);
        Assert.Equal("250", text.text);

        // Once the object is disabled, the display stops following.
        text.gameObject.SetActive(false);
        Main.Sington().GetUserData().money = 400;
        Engine.Run(1);
        Assert.Equal("250", text.text);
    }

    [Fact]
    public void FollowsOnRealSecondsWhileTheGameIsPaused()
    {
        // With time scale 0 it still arrives within one second, so it runs on unscaled time.
        TimeManager.scale = 0;
        var text = MoneyDisplay();
        Main.Sington().GetUserData().money = 70;
        Engine.Run(1);
        Assert.Equal("70", text.text);
    }
}
