using System.Linq;
using PromotSystem;
using UnityEngine;
using UnityEngine.UI;
using WelbeVel;
using WelbeVel.Rateme;
using Xunit;

public class LinkRatemeTests : SceneTest
{
    readonly SDKManager sdk;

    public LinkRatemeTests() { sdk = NewManager(); }

    [Fact]
    public void LinksLogTheirEventAndOpenTheirAddress()
    {
        Add<TwitterButton>().OnPointerUp(null);
        sdk.OpenFacebook();
        // Between these two calls, one opens the publisher page and the other shows the promo game
        // list.
        sdk.OpenMoreGames(true);
        sdk.OpenMoreGames(false);

        // Carriage returns are stripped so the analytics line and the following OpenURL line can
        // be matched as one block.
        Assert.Contains("Analytics: OpenTwitterWebsite\nOpenURL: " + sdk.publisherInfos.twitterUrl, Log.Replace("\r", ""));
        Assert.Contains("Analytics: OpenFacebookWebsite\nOpenURL: " + sdk.publisherInfos.facebookUrl, Log.Replace("\r", ""));
        Assert.Contains("OpenURL: " + sdk.publisherInfos.publisherPageUrl, Log);
        Assert.Contains("Promot: game list shown", Log);
    }

    [Fact]
    public void PromoAddressesComeFirstWhilePromoIsEnabled()
    {
        var promot = PromotSystemManagers.Instance();
        // Once the promo system has its own addresses, they are opened instead of the publisher
        // page and the rate address.
        promot.promotFlag.account_url = "https://promo.test/publisher";
        promot.promotFlag.game_url = "https://promo.test/game";
        sdk.OpenMoreGames(true);
        sdk.ShowGameRatePage();
        Assert.Contains("OpenURL: https://promo.test/publisher", Log);
        Assert.Contains("OpenURL: https://promo.test/game", Log);

        // With promo off, the call falls back to the publisher page and no game list appears.
        promot.enablePromot = false;
        sdk.OpenMoreGames(false);
        Assert.Contains("OpenURL: " + sdk.publisherInfos.publisherPageUrl, Log);
        Assert.DoesNotContain("game list", Log);
    }

    [Fact]
    public void RatemeStarsNeverAndMaybe()
    {
        var box = MessageBox.Instance();
        var dialog = new GameObject("Rate-me dialog");
        dialog.AddComponent<RatemeLevelHandler>();
        var stars = dialog.AddComponent<StarHandler>();
        stars.StarRoot = new GameObject("Stars");
        stars.SelectedSprite = new Sprite();
        stars.UnselectedSprite = new Sprite();
        for (int i = 0; i < 5; i++)
        {
            var star = new GameObject("Star");
            star.transform.SetParent(stars.StarRoot.transform);
            star.AddComponent<Image>();
            star.AddComponent<StarButton>();
        }
        var images = Object.FindObjectsOfType<Image>();
        // images[2] is taken as the third star. Hovering it should select it and the two before
        // it, 3 sprites in all.
        var third = images[2].GetComponent<StarButton>();
        Engine.Frame();

        third.OnPointerEnter(null);
        Assert.Equal(3, images.Count(image => image.sprite == stars.SelectedSprite));
        third.OnPointerExit(null);
        Assert.Equal(0, images.Count(image => image.sprite == stars.SelectedSprite));
        // Clicking a star opens the rate address and closes both the dialog and the message box.
        third.OnPointerClick(null);
        Assert.Contains("OpenURL: " + sdk.appInfos.rateUrl, Log);
        Assert.False(dialog.activeSelf || box.gameObject.activeSelf);

        dialog.SetActive(true);
        // "Maybe" only closes the dialog. "Never" disables the rate-me for later managers until
        // ResetRateme.
        stars.MaybeClicked();
        Assert.False(dialog.activeSelf || sdk.IsRatemeDisabled());
        stars.NeverClicked();
        Object.DestroyImmediate(sdk.gameObject);
        var next = NewManager();
        Assert.True(next.IsRatemeDisabled());
        next.ResetRateme();
        Assert.False(next.IsRatemeDisabled());
    }
}
