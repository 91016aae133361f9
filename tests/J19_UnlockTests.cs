// Unlocking the full game: the purchase path, with the check in force.
using UnityEngine;
using UnityEngine.Purchasing;
using Xunit;

public class J19_UnlockTests : Play
{
    [Fact]
    public void J19_UnlockEntryIsRefusedUntilTheStoreApprovesThenItAndTheNextStartLoadTheFullMenu()
    {
        StartGame();
        Press(KeyCode.Return);
        Seconds(1.5f);
        Assert.Equal("01_MainMenu_LOCKED", ActiveScene);
        // Five downs reach the unlock entry. Without approval the purchase fails, nothing is saved
        // and the locked menu stays.
        for (int i = 0; i < 5; i++) Press(KeyCode.DownArrow);
        Press(KeyCode.Return);
        Seconds(1f);
        Assert.False(PlayerPrefs.HasKey("keyGameUnlocked"));
        Assert.Contains(Debug.messages, m => m.StartsWith("OnPurchaseFailed: full_game"));
        Assert.Equal("01_MainMenu_LOCKED", ActiveScene);

        // With the next purchase approved, Return saves the unlock flag as 1, and the following
        // Return loads the full menu.
        StoreStandIn.ApproveNextPurchase();
        Press(KeyCode.Return);
        Assert.Equal(1, PlayerPrefs.GetInt("keyGameUnlocked"));
        Press(KeyCode.Return);
        Seconds(1f);
        Assert.Equal("01_MainMenu", ActiveScene);
        Assert.Empty(EngineHost.Exceptions);

        // The saved flag makes a new start go straight to the full menu.
        NewStart();
        StartGame();
        Seconds(0.5f);
        Assert.Equal("01_MainMenu", ActiveScene);
    }

    [Fact]
    public void BuyingBeforeTheStoreIsReadyOrWithoutAStoreChangesNothing()
    {
        IAPHandler iap = null;
        UnlockGameButton button = null;
        EngineHost.Build(() => iap = new GameObject("IAPHandler").AddComponent<IAPHandler>());
        // Even with approval queued, buying before the store is set up only logs a failure.
        StoreStandIn.ApproveNextPurchase();
        iap.BuyNonConsumable();
        Assert.Contains("BuyNonConsumable FAIL. Store not initialized.", Debug.messages);
        // Destroy takes effect at the end of the frame, so one frame passes before the button is
        // built without a handler.
        Object.Destroy(iap.gameObject);
        Frames(1);
        EngineHost.Build(() =>
        {
            var go = new GameObject("Unlock");
            go.AddComponent<SettingButtonEnabler>();
            button = go.AddComponent<UnlockGameButton>();
        });
        // Pressing the unlock button with no handler present saves nothing and throws no
        // exception.
        button.DoButton();
        Frames(1);
        Assert.False(PlayerPrefs.HasKey("keyGameUnlocked"));
        Assert.Empty(EngineHost.Exceptions);
    }
}
