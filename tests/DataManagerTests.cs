/*
 * Tests DataManager's save and load through PlayerPrefs. Setting a static flag and running a frame
 * makes the manager save or load. Reset then simulates a cold start, after which a new DataManager
 * must read the values back. Two tests plant a bad "MemStr3" entry before the manager exists and
 * check that the failure surfaces as exactly one entry in Engine.Errors.
 */
using System;
using System.IO;
using System.Runtime.Serialization.Formatters.Binary;
using UnityEngine;
using Xunit;

public class DataManagerTests : GameTest
{
    [Serializable]
    class Intruder
    {
        public int value = 1;
    }

    /// <summary>
    /// Runs one frame after adding so the component's start-up has run before the caller asserts on
    /// the loaded values.
    /// </summary>
    static void AddDataManager()
    {
        new GameObject("DataManager").AddComponent<DataManager>();
        Engine.Frame(0.1f);
    }

    [Fact]
    public void SavedProgressComesBackOnTheNextEnable()
    {
        AddDataManager();
        GM.money = 12345;
        GM.cash = 7.5f;
        GM.hairGetGram = 42.5f;
        GM.gameFirstChk = true;
        BGController.houseBgNum = 57;
        SoundMgr.soundChk = true;
        GM.CleanTimer = 0.25f;
        GM.cleanId = 3;
        GM.unityAdsTime = 99;
        GM.lastPlayTimeSecond = 1000;
        GM.preRewardOK = true;
        DataManager.saveData = true;
        Engine.Frame(0.1f);
        // Overwriting money first proves the load really reads the save: without it, 12345 would
        // still be in memory and the assert would pass anyway.
        GM.money = 1;
        DataManager.loadData = true;
        Engine.Frame(0.1f);
        Assert.Equal(12345, GM.money);

        // Reset wipes every static, so the asserts below can pass only if each value comes back
        // from the PlayerPrefs file.
        Reset();
        AddDataManager();

        Assert.Equal(12345, GM.money);
        Assert.Equal(7.5f, GM.cash);
        Assert.Equal(42.5f, GM.hairGetGram);
        Assert.True(GM.gameFirstChk);
        Assert.Equal(57, BGController.houseBgNum);
        Assert.True(SoundMgr.soundChk);
        Assert.Equal(0.25f, GM.CleanTimer);
        Assert.Equal(3, GM.cleanId);
        Assert.Equal(99, GM.unityAdsTime);
        Assert.Equal(1000, GM.lastPlayTimeSecond);
        Assert.True(GM.preRewardOK);
    }

    [Fact]
    public void ASaveNamingAnotherTypeIsRefused()
    {
        // A type from the test assembly is serialized, not the game's save type, so the manager
        // should reject the entry when reading it.
        MemoryStream stream = new MemoryStream();
        new BinaryFormatter().Serialize(stream, new Intruder());
        PlayerPrefs.SetString("MemStr3", Convert.ToBase64String(stream.ToArray()));

        AddDataManager();

        // The error is cleared because Dispose fails any test that leaves Engine.Errors non-empty.
        Assert.Contains("SerializationException", Assert.Single(Engine.Errors));
        Engine.Errors.Clear();
    }

    [Fact]
    public void ASaveThatIsNotBase64Throws()
    {
        // The '!' and the spaces are outside the base64 alphabet, so decoding fails with the
        // FormatException checked below.
        PlayerPrefs.SetString("MemStr3", "not base64!");

        AddDataManager();

        Assert.Contains("FormatException", Assert.Single(Engine.Errors));
        Engine.Errors.Clear();
    }
}
