// Stand-in for the Utage adventure engine (namespace Utage): the asset files the engine loads, their
// base class that the game's own loader extends, and the manager with its custom-loader hook, its
// error callback and its retry.
using System;
using System.Collections;
using System.IO;
using UnityEngine;

namespace Utage
{
    /// <summary>
    /// Load takes the file object from the custom-loader event, falling back to the disk loader,
    /// and runs its LoadAsync as a coroutine on one shared manager, which is found in the scene or
    /// created and kept across scene loads. The event is raised once for all handlers, so each sees
    /// the asset set by the one before and may replace it. A failed load goes to the error callback
    /// if one is set, else to the error log.
    /// </summary>
    public enum AssetFileType
    {
        Text,
        Bytes,
        Texture,
        Sound,
        Csv,
        UnityObject,
    }

    public interface AssetFile
    {
        string FileName { get; }
        AssetFileType FileType { get; }
        bool IsLoadEnd { get; }
        bool IsLoadError { get; }
        string LoadErrorMsg { get; }
    }

    public interface IAssetFileSettingData
    {
        StringGridRow RowData { get; }
    }

    public class AssetFileInfo
    {
        public AssetFileInfo(string fileName, AssetFileType fileType)
        {
            FileName = fileName;
            FileType = fileType;
        }

        public string FileName { get; private set; }
        public AssetFileType FileType { get; private set; }
    }

    public abstract class AssetFileBase : AssetFile
    {
        protected AssetFileBase(AssetFileManager fileManager, AssetFileInfo fileInfo, IAssetFileSettingData settingData)
        {
            FileManager = fileManager;
            FileInfo = fileInfo;
            SettingData = settingData;
        }

        public AssetFileManager FileManager { get; private set; }
        public AssetFileInfo FileInfo { get; private set; }
        public IAssetFileSettingData SettingData { get; private set; }

        public string FileName
        {
            get { return FileInfo.FileName; }
        }

        public AssetFileType FileType
        {
            get { return FileInfo.FileType; }
        }

        public bool IsLoadEnd { get; protected set; }
        public bool IsLoadError { get; protected set; }
        public string LoadErrorMsg { get; protected set; }

        public byte[] Bytes { get; protected set; }
        public AudioClip Sound { get; protected set; }
        public Texture2D Texture { get; protected set; }
        public UnityEngine.Object UnityObject { get; protected set; }

        public abstract bool CheckCacheOrLocal();

        public abstract IEnumerator LoadAsync(Action onComplete, Action onFailed);

        public abstract void Unload();
    }

    // The engine's own loader for files on this machine's disk.
    public class AssetFileLocal : AssetFileBase
    {
        public AssetFileLocal(AssetFileManager fileManager, AssetFileInfo fileInfo, IAssetFileSettingData settingData)
            : base(fileManager, fileInfo, settingData)
        {
        }

        public override bool CheckCacheOrLocal()
        {
            return File.Exists(FileName);
        }

        public override IEnumerator LoadAsync(Action onComplete, Action onFailed)
        {
            yield return null;
            if (!File.Exists(FileName))
            {
                IsLoadError = true;
                LoadErrorMsg = "File not found: " + FileName;
                onFailed();
                yield break;
            }
            // The disk loader fills only Bytes, whatever the file type, so Texture, Sound and
            // UnityObject stay null for the files it loads.
            Bytes = File.ReadAllBytes(FileName);
            IsLoadError = false;
            IsLoadEnd = true;
            onComplete();
        }

        public override void Unload()
        {
            Bytes = null;
            IsLoadEnd = false;
        }
    }

    public class CustomLoadManager
    {
        public delegate void FindAsset(AssetFileManager manager, AssetFileInfo fileInfo, IAssetFileSettingData settingData, ref AssetFileBase asset);

        public event FindAsset OnFindAsset;

        internal AssetFileBase Find(AssetFileManager manager, AssetFileInfo fileInfo, IAssetFileSettingData settingData)
        {
            AssetFileBase asset = null;
            if (OnFindAsset != null)
            {
                OnFindAsset(manager, fileInfo, settingData, ref asset);
            }
            return asset;
        }
    }

    public class AssetFileManager : MonoBehaviour
    {
        private static AssetFileManager _instance;
        private static readonly CustomLoadManager _customLoadManager = new CustomLoadManager();

        // Set while a failed file waits for the error callback to retry it.
        private bool isWaitingRetry;

        public Action<AssetFile> CallbackError { get; private set; }

        public static AssetFileManager GetInstance()
        {
            if (_instance == null)
            {
                _instance = FindObjectOfType<AssetFileManager>();
                if (_instance == null)
                {
                    var go = new GameObject("AssetFileManager");
                    DontDestroyOnLoad(go);
                    _instance = go.AddComponent<AssetFileManager>();
                }
            }
            return _instance;
        }

        public static CustomLoadManager GetCustomLoadManager()
        {
            return _customLoadManager;
        }

        public static void SetLoadErrorCallBack(Action<AssetFile> callbackError)
        {
            GetInstance().CallbackError = callbackError;
        }

        public bool IsWaitingRetry
        {
            get { return isWaitingRetry; }
        }

        // Finds the file through the custom loaders (or the local one) and starts loading it.
        public static AssetFile Load(AssetFileInfo fileInfo, IAssetFileSettingData settingData)
        {
            var manager = GetInstance();
            var file = _customLoadManager.Find(manager, fileInfo, settingData)
                ?? new AssetFileLocal(manager, fileInfo, settingData);
            manager.ReloadFileSub(file);
            return file;
        }

        private void ReloadFileSub(AssetFile file)
        {
            var fileBase = file as AssetFileBase;
            if (fileBase == null)
            {
                return;
            }
            StartCoroutine(fileBase.LoadAsync(() => { }, () => OnLoadError(fileBase)));
        }

        private void OnLoadError(AssetFileBase file)
        {
            if (CallbackError == null)
            {
                Debug.LogError(file.LoadErrorMsg);
                return;
            }
            isWaitingRetry = true;
            CallbackError(file);
        }
    }
}
