/*
 * Keeps per-character experience booster timers and saves them to an encrypted file in the
 * persistent data path. Awake loads and decrypts the saved data, and the path it sets is the one
 * Flush later writes to. Callers start, query and stop the booster of the currently selected
 * character. Update ticks the boosters about once a second and saves about every ten seconds when
 * the data has changed. A booster ends when its counted play time or one hour of real time since
 * its start runs out, whichever comes first.
 */
using UnityEngine;
using ProtoBuf;
using System;
using System.IO;

public class BoosterManager : MonoBehaviour {

    static BoosterManager _instance = null;
    /// <summary>
    /// Searches the scene when the instance is accessed before Awake has assigned it.
    /// </summary>
    public static BoosterManager Instance {
        get {
            if (_instance == null) {
                _instance = FindObjectOfType(typeof(BoosterManager)) as BoosterManager;
            }

            return _instance;
        }
    }

    obritia.Shop.BoosterData _data;
    MessageSerializer _serializer = new MessageSerializer();

    string _dataFilePath;
    /// <summary>
    /// Set whenever booster data changes; Flush writes only while it is true.
    /// </summary>
    bool _dirty = false;

    float _elapsed = 0.0f;
    float _elapsed10 = 0.0f;

    void Awake()
    {
        _instance = this;
        DontDestroyOnLoad(transform.gameObject);
        DontDestroyOnLoad(this);

        _data = new obritia.Shop.BoosterData();
        _data.ver = 1;

        // A missing or unreadable file returns null, and a corrupt one is caught below; in both
        // cases the fresh version-1 data stays in place.
        MemoryStream ms = readTrDataToMemoryStream();
        if (ms != null)
        {
            obritia.Shop.BoosterData data;
            try
            {
                data = _serializer.Deserialize(ms, null, typeof(obritia.Shop.BoosterData)) as obritia.Shop.BoosterData;
            }
            catch (Exception)
            {
                TorchLogger.Log("BoosterManager: saved file is corrupted!!");
                return;
            }
            
            _data = data;
        }
    }

	void Start () {
	
	}
    
    MemoryStream readTrDataToMemoryStream()
    {
        // Flush reuses this path, so this method must run, as Awake does, before any save.
        _dataFilePath = Application.persistentDataPath + "/b.jd";

        MemoryStream msRead = new MemoryStream();
        try
        {
            FileStream stream = File.OpenRead(_dataFilePath);
            msRead.SetLength(stream.Length);
            stream.Read(msRead.GetBuffer(), 0, (int)stream.Length);
            msRead.Position = 0;

            TorchLogger.Log(string.Format("readTrDataToMemoryStream: load b.jd [file size={0}][ms size={1}][ms_buf size={2}]",
                stream.Length, msRead.Length, msRead.GetBuffer().Length));

            stream.Close();

            // ファイル内暗号データ部分切り出し
            int resultLen = 0;
#pragma warning disable 612,618
            // Keyed by the install id, the same key Flush encrypts with. Only the first resultLen
            // bytes of the result are copied on as data.
            byte[] decrypted = AESCrypto.DecryptString(msRead.ToArray(), PridaRix.ZensaDexData.GetInstallId(), ref resultLen);
#pragma warning restore 612,618

            msRead = new MemoryStream();
            msRead.Write(decrypted, 0, resultLen);
            msRead.Position = 0;

            return msRead;
        }
        catch (Exception e)
        {
            TorchLogger.Log(string.Format("readTrDataToMemoryStream: exception {0}", e.Message));
            return null;
        }
    }

    /// <summary>
    /// Returns false with no change when the selected character already has a booster, which keeps
    /// one entry per charNo. Otherwise it records the UTC start ticks and a full hour of play time.
    /// </summary>
    public bool StartUseExpBooster()
    {
        uint charNo = PridaRix.ZensaDexData.GetSelectedCharData().charNo;

        if (_data.expBoosterInfos != null)
        {
            foreach (var info in _data.expBoosterInfos)
            {
                if (info.charNo == charNo)
                {
                    return false;
                }
            }
        }

        obritia.Shop.BoosterData.BoosterInfo newInfo = new obritia.Shop.BoosterData.BoosterInfo();
        newInfo.charNo = charNo;
        newInfo.startTick = DateTime.UtcNow.Ticks;
        newInfo.restTimeInSec = 3600.0f;

        _data.expBoosterInfos.Add(newInfo);

        return true;
    }

    /// <summary>
    /// Subtracts the elapsed seconds from each booster until it finds one that is out of play time
    /// or started an hour or more ago. That single entry is removed after the loop, since removing
    /// inside foreach would break the enumeration. Returns true only when an entry was removed.
    /// </summary>
    private bool UpdateExpBooster(float elapsed)
    {
        if (_data.expBoosterInfos == null)
            return false;

        obritia.Shop.BoosterData.BoosterInfo removeBooster = null;

        foreach (var bi in _data.expBoosterInfos)
        {
            bi.restTimeInSec -= elapsed;
            // Any existing booster marks the data dirty, so the file is rewritten about every ten
            // seconds while one runs.
            _dirty = true;

            if (bi.restTimeInSec <= 0)
            {
                TorchLogger.Log("[ExpBooster] rest time expired");
                removeBooster = bi;
                break;
            }

            DateTime bst = new DateTime(bi.startTick);
            TimeSpan diff = DateTime.UtcNow - bst;

            if (diff.TotalSeconds >= 3600.0f)
            {
                TorchLogger.Log("[ExpBooster] date time expired");
                removeBooster = bi;
                break;
            }
        }

        if (removeBooster != null)
        {
            _data.expBoosterInfos.Remove(removeBooster);
            _dirty = true;

            return true;
        }

        return false;
    }

    public bool IsUsingExpBooster()
    {
        if (_data.expBoosterInfos == null)
        {
            return false;
        }

        foreach (var info in _data.expBoosterInfos)
        {
            if (info.charNo == PridaRix.ZensaDexData.GetSelectedCharData().charNo)
            {
                return true;
            }
        }

        return false;
    }

    /// <summary>
    /// Shows the smaller of the real-time hour left and the counted play time, clamped at zero and
    /// without padding. For example, a booster started 1500 s ago with 2400 s of play time left
    /// gives min(2100, 2400) = 2100, shown as "0:35:0".
    /// </summary>
    public string GetRestTimeString()
    {
        if (_data.expBoosterInfos == null) {
            return string.Empty;
        }

        foreach (var info in _data.expBoosterInfos)
        {
            if (info.charNo == PridaRix.ZensaDexData.GetSelectedCharData().charNo)
            {
                DateTime bst = new DateTime(info.startTick);
                TimeSpan diff = DateTime.UtcNow - bst;

                float time = Mathf.Min(3600.0f - (float)diff.TotalSeconds, info.restTimeInSec);
                if (time < 0.0f)
                    time = 0.0f;

                int h = (int)time / 3600;
                int m = (int)(time % 3600) / 60;
                int s = (int)(time % 60);

                return string.Format("{0}:{1}:{2}", h, m, s);
            }
        }

        return string.Empty;
    }

    public void StopExpBooster()
    {
        if (_data.expBoosterInfos == null) {
            return;
        }

        obritia.Shop.BoosterData.BoosterInfo removeBooster = null;

        foreach (var info in _data.expBoosterInfos)
        {
            if (info.charNo == PridaRix.ZensaDexData.GetSelectedCharData().charNo)
            {
                removeBooster = info;
                break;
            }
        }

        if (removeBooster != null)
        {
            _data.expBoosterInfos.Remove(removeBooster);
            _dirty = true;
        }
    }

    /// <summary>
    /// Deleting first matters because File.OpenWrite does not truncate, so a shorter payload would
    /// otherwise leave old bytes at the end of the file.
    /// </summary>
    public void Flush()
    {
        if (!_dirty)
            return;

        MemoryStream ms = new MemoryStream();
        _serializer.Serialize(ms, _data);

#pragma warning disable 612,618
        byte[] encrypted = AESCrypto.EncryptString(ms.ToArray(), PridaRix.ZensaDexData.GetInstallId());
#pragma warning restore 612,618

        if (File.Exists(_dataFilePath))
            File.Delete(_dataFilePath);

        FileStream stream = File.OpenWrite(_dataFilePath);
        stream.Write(encrypted, 0, encrypted.Length);

        TorchLogger.Log(string.Format("BoosterManager: write b.jd [size={0}]", stream.Length));

        stream.Close();

        _dirty = false;
    }

    void Update()
    {
        _elapsed += Time.deltaTime;
        _elapsed10 += Time.deltaTime;

        if (_elapsed > 1.0f)
        {
            // Passes the full accumulated time, slightly over a second, so no frame time is lost
            // between ticks.
            UpdateExpBooster(_elapsed);
            _elapsed = 0.0f;
        }

        if (_elapsed10 > 10.0f)
        {
            _elapsed10 = 0.0f;

            Flush();
        }
    }
}
