/*
 * Checks that the reward button shows its Play or Loading object by rewarded-ad readiness, and
 * that a click rewards only while an ad is ready and otherwise raises the no-ad event.
 */
using UnityEngine;
using Xunit;

public class RewardTests : SceneTest
{
    [Fact]
    public void ButtonFollowsReadinessAndRewardsAfterTheAd()
    {
        NewManager();
        var button = Add<WatchAdWitchTwoStates_FlyReward>("Watch ad");
        button.availableObject = new GameObject("Play");
        button.noAvailableObject = new GameObject("Loading");
        int rewards = 0, noAd = 0;
        button.OnReward.AddListener(() => rewards++);
        button.onNoAvailable.AddListener(() => noAd++);

        Engine.Frame();
        Assert.True(button.availableObject.activeSelf && !button.noAvailableObject.activeSelf);
        button.OnClickWatchVideo();
        Assert.Equal(1, rewards);

        // The objects swap only after the next frame runs.
        IronSourceAdsManagers.Instance().rewardAdReady = false;
        Engine.Frame();
        Assert.True(!button.availableObject.activeSelf && button.noAvailableObject.activeSelf);
        button.OnClickWatchVideo();
        Assert.Equal((1, 1), (rewards, noAd));
    }
}
