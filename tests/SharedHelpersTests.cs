using System;
using System.IO;
using BayatGames.SaveGamePro.Utilities;
using DRAVOLIN.Managers;
using UnityEngine;
using Xunit;

public class SharedHelpersTests : GameTest
{
    [Fact]
    public void EventChannelsSendToEveryListenerAndKeepDuplicates()
    {
        int calls = 0, total = 0;
        Action count = () => calls++;
        EventListener channel = new EventListener();
        // Sending on a channel with no listeners yet is expected not to throw.
        channel.Send();
        channel.AddListener(count);
        // The same delegate is added twice and both copies are kept, so the next Send calls it
        // twice and calls reaches 2.
        channel.AddListener(count);
        channel.Send();
        Assert.Equal(2, calls);
        // Removing drops only one copy, so the following Send still runs it once and calls becomes
        // 3.
        channel.RemoveListener(count);
        channel.Send();
        Assert.Equal(3, calls);

        Action<int> add = value => total += value;
        EventHandler.OnBoostPurchased.AddListener(add);
        EventHandler.OnBoostPurchased.Send(4);
        EventHandler.OnBoostPurchased.RemoveListener(add);
        // The listener is already gone, so this send adds nothing and total stays 4.
        EventHandler.OnBoostPurchased.Send(4);
        Assert.Equal(4, total);
    }

    [Fact]
    public void PrefsKeysRaiseTheUnlockedCountOnlyAndAddUpTheScore()
    {
        PrefsHandler prefs = PrefsHandler.GetInstance();
        prefs.UNLOCKED_LEVELS_COUNT = 3;
        // A lower value is ignored, so the count stays 3.
        prefs.UNLOCKED_LEVELS_COUNT = 2;
        Assert.Equal(3, prefs.UNLOCKED_LEVELS_COUNT);
        prefs.PLAYER_CURRENT_SCORE = 50;
        // The score setter adds rather than replaces: 50 + 10 = 60.
        prefs.PLAYER_CURRENT_SCORE = 10;
        Assert.Equal(60, prefs.PLAYER_CURRENT_SCORE);

        Assert.Equal(1000000, GameConstants.GAME_CASH);
        GameConstants.GAME_CASH = 500;
        // Setting currentCash must leave GAME_CASH at 500.
        GameConstants.currentCash = 7;
        Assert.Equal(500, GameConstants.GAME_CASH);
    }

    [Fact]
    public void StringAndStreamUtilities()
    {
        Assert.Equal("titleCase", StringUtils.ToCamelCase("TitleCase"));

        byte[] data = new byte[40000];
        new System.Random(1).NextBytes(data);
        MemoryStream stream = new MemoryStream(data);
        // ReadFully starts from the current position, so it returns 40000 - 100 = 39900 bytes.
        stream.Position = 100;
        byte[] read = StreamUtils.ReadFully(stream);
        Assert.Equal(data.Length - 100, read.Length);
        Assert.Equal(data[39999], read[read.Length - 1]);
    }
}
