/*
 * Loads the configuration JSON at Awake, parses it with Newtonsoft into the static remoteData and
 * writes a copy to res/MsgData.bin under persistentDataPath. Download reads the text from a
 * Resources TextAsset, hands it to SaveMsgData, then sets the static done flag. Callers should
 * wait for IsDone before GetStatus or GetTrap, which dereference remoteData and return its
 * Android-keyed members. State is static, so it is shared by every caller and outlives this
 * component.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using Newtonsoft.Json;
using UnityEngine;
using UnityEngine.Networking;

public class RemoteDataManager : SingletonBehaviour<RemoteDataManager>
{
    [Space(5f), Header("remote date url")]
    [SerializeField]
    private string m_RemoteUrl = "https://data.example/remote/app_config.json";

    public static RemoteData remoteData;

    public static bool done;

    private const string MsgDataFileName = "MsgData.bin";

    protected override void AwakeInternal()
    {
        DontDestroyOnLoad(gameObject);
        StartCoroutine(Download(m_RemoteUrl));
    }

    protected override void StartInternal()
    {
    }

    protected override void OnDestroyInternal()
    {
    }

    public RemoteData GetRemoteData() {
        return remoteData;
    }

    public bool IsDone() {
        return done;
    }

    public Status GetStatus() {
        return remoteData.StatusAndroid;
    }

    public Trap[] GetTrap() {
        return remoteData.TrapAndroid;
    }

    /// <summary>
    /// All loading and parsing runs synchronously in the coroutine's first step; done is set before
    /// the single yield.
    /// </summary>
    public static IEnumerator Download(String sURL)
    {
        TextAsset txt = Resources.Load("com_mask_kataomoi") as TextAsset;
        Resources.Load("qa");

        SaveMsgData(txt.text);
        done = true;

        yield return null;
    }


    public static void SaveMsgData(String json)
    {

        if (json != null) {
            remoteData = JsonConvert.DeserializeObject<RemoteData>(json);
            ExUtils.DebugRed("remoteData.Status.CpeStageId = " + remoteData.Status.CpeStageId);
        }

        // The res folder is created on first save, so FilePath results are usable only after this
        // point.
        string directoryPath = StreamingAssetPath();
        if (!Directory.Exists(directoryPath)) {
            Directory.CreateDirectory(directoryPath);
        }
        // The <BR> replacement touches only the file copy; remoteData was parsed before it, so its
        // strings keep the literal marker.
        json = json.Replace("<BR>", Environment.NewLine);
        Debug.Log(json);
        File.WriteAllText(FilePath(MsgDataFileName), json);
    }

    public static string FilePath(string file_name)
	{
        string directoryPath = StreamingAssetPath();
		// Example: FilePath("MsgData.bin") returns persistentDataPath + "/res/MsgData.bin".
		return string.Format("{0}/{1}",directoryPath, file_name);
	}

    public static string StreamingAssetPath() {
        return Application.persistentDataPath + "/res";
    }

    /// <summary>
    /// Uses Unity's JsonUtility, not Newtonsoft, so JsonProperty attributes play no part here; a
    /// parse error is logged and null returned.
    /// </summary>
    public static T LoadJsonDataFromJsonText<T>(string json) where T : class
    {
        try
        {
            return JsonUtility.FromJson<T>(json);
        }
        catch (Exception e)
        {
            Debug.LogException(e);
        }

        return null;
    }
}
