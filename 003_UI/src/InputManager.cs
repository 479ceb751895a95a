/*
 * Asset preview scene: once the bundle manager is initialized, two input fields name a bundle and
 * an asset, and the load button fetches that asset and routes it by type to an image, audio,
 * adventure scenario or prefab preview. The input streams keep assetBundleName, resourceName and
 * senarioLabelName current for the button handlers. Each load first hides every preview control
 * and destroys the instances created by the previous load. An avatar prefab is shown one child at
 * a time, stepped by back and next through avatarIndex within childNum. A loaded scenario is
 * started by the adventure button, and the end button restores the input panel.
 */
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using Adventure.Scripts;
using BattleStage.Scripts.Avatar;
using UI.Scripts.Common.AssetBundle;
using UniRx;
using UnityEngine;
using UnityEngine.UI;
using Utage;
using Vexe.Runtime.Extensions;

public class InputManager : MonoBehaviour
{
    [SerializeField] 
    private GameObject inputAndOutput;
    [SerializeField]
    private Button endAdventureButton;
    [SerializeField] 
    private InputField inputField1;
    [SerializeField] 
    private InputField inputField2;
    [SerializeField]
    private InputField senarioLabel;
    
    [SerializeField] 
    private Button loadButton;
    [SerializeField]
    private Button playButton;
    [SerializeField]
    private Button backButton;
    [SerializeField]
    private Button nextButton;
    [SerializeField] 
    private Button advButton;

    [SerializeField] 
    private GameObject previewObject;
    [SerializeField] 
    private Image image;
    [SerializeField]
    private AudioSource audioSource;
    [SerializeField]
    private GameObject battleUnit;
    
    /// <summary>
    /// Instance of the last non-avatar prefab, destroyed by the next load.
    /// </summary>
    private GameObject gameObj ;
    /// <summary>
    /// Instance of the last avatar prefab, destroyed by the next load.
    /// </summary>
    private GameObject avatar;
    private AdvImportScenarios senarioData;
    
    private string assetBundleName ;
    private string resourceName;
    private string senarioLabelName;
    /// <summary>
    /// Position of the visible avatar child; set to -1 on each avatar load, so the first next press
    /// shows child 0 and a back press at -1 hides every child.
    /// </summary>
    private int avatarIndex;
    /// <summary>
    /// Child count of the current avatar, the upper bound for avatarIndex.
    /// </summary>
    private int childNum;

    /// <summary>
    /// Inputs are cleared first, and all UI streams are wired only after initialization completes,
    /// so earlier clicks have no handler.
    /// </summary>
    private IEnumerator Start()
    {
        InitInput();
        
        yield return AssetBundles.AssetBundleManager.InitializeIfNeeded(Program.Scripts.Components.Communication.TellMeDomain.DomainResolver.AssetBundleUrl);
        //今取得したAssetBundleをロードするテスト
        inputField1.OnValueChangedAsObservable()
            .Subscribe(str =>
            {
                assetBundleName = str;
            });
        inputField2.OnValueChangedAsObservable()
            .Subscribe(str =>
            {
                resourceName = str;
            });
        senarioLabel.OnValueChangedAsObservable()
            .Subscribe(str =>
            {
                senarioLabelName = str;
            });
     
        loadButton.OnClickAsObservable(30)
            .Subscribe(x =>
            {
                // Both names are required; a click with either empty does nothing.
                if (string.IsNullOrEmpty(assetBundleName) || string.IsNullOrEmpty(resourceName))
                {
                    return;
                }
                
                //初期化
                image.gameObject.SetActive(false);
                audioSource.gameObject.SetActive(false);
                battleUnit.SetActive(false);
                endAdventureButton.gameObject.SetActive(false);
                // Removes the previous load's instances so only the new asset is shown.
                Destroy(gameObj);
                Destroy(avatar);
                playButton.gameObject.SetActive(false);
                backButton.gameObject.SetActive(false);
                nextButton.gameObject.SetActive(false);
                advButton.gameObject.SetActive(false);
                senarioLabel.gameObject.SetActive(false);
       
                // Loaded as a plain Object and dispatched by runtime type; a type not listed here
                // is loaded but not shown, and load errors are logged.
                AssetBundles.AssetBundleManager.OnLoadAsset<Object>(assetBundleName,resourceName).Subscribe( obj =>
                {
                    //アセットバンドルのデータロード
                    if (obj is Texture2D)
                    {
                        PreviewImage((Texture2D) obj);
                    }
                    else if (obj is AudioClip)
                    {
                        PreviewAudio((AudioClip) obj);
                    }
                    else if (obj is AdvImportScenarios)
                    {
                        PreviewAdv((AdvImportScenarios) obj);
                    }
                    else if (obj is GameObject)
                    {
                        PreviewGameObject((GameObject) obj);
                    }
                }, Debug.LogException).AddTo(this);
            });
        
        playButton.OnClickAsObservable(30)
            .Subscribe(x =>
            {
                audioSource.Play();
            });

        backButton.OnClickAsObservable(30)
            .Subscribe(x =>
            {
                // The index stops at 0 instead of wrapping around.
                if (avatarIndex > 0)
                {
                    avatarIndex--;
                }
                ChangeAvatarDrawing();
            });

        nextButton.OnClickAsObservable(30)
            .Subscribe(x =>
            {
                // The index stops at childNum - 1 instead of wrapping around.
                if (avatarIndex < childNum - 1)
                {
                    avatarIndex++;
                }
                ChangeAvatarDrawing();
            });

        advButton.OnClickAsObservable(30)
            .Subscribe(x =>
            {
                inputAndOutput.gameObject.SetActive(false);
                endAdventureButton.gameObject.SetActive(true);
                // Plays the label typed in the scenario field from the scenario set stored by the
                // last adventure load.
                SingletonMonoBehaviour<AdvController>.Instance.OnLoadScenario(senarioLabelName,senarioData);
            });

        endAdventureButton.OnClickAsObservable(30)
            .Subscribe(x =>
            {
                inputAndOutput.gameObject.SetActive(true);
                endAdventureButton.gameObject.SetActive(false);
            });
    }

    /// <summary>
    /// 見た目変更
    /// </summary>
    private void ChangeAvatarDrawing()
    {
        // Activates only the child whose position equals avatarIndex and deactivates the rest, so
        // an index of -1 hides every child.
        foreach (var r in avatar.GetChildren().Select((value, index) => new {value, index}))
        {
            r.value.SetActive(r.index == avatarIndex);
        }
    }

    /// <summary>
    /// 画像プレビュー
    /// </summary>
    /// <param name="texture2D"></param>
    private void PreviewImage(Texture2D texture2D)
    {
        //アセットバンドルから画像情報を取得
        var sprite = Sprite.Create(texture2D, new Rect(0, 0, texture2D.width, texture2D.height), Vector2.zero);
        // Textures wider than 800 get a fixed 800x800 box regardless of height, others keep their
        // native size: 1024x512 becomes 800x800, while 640x480 stays 640x480.
        image.GetComponent<RectTransform>().sizeDelta = texture2D.width > 800
            ? new Vector2(800, 800)
            : new Vector2(sprite.texture.width, sprite.texture.height);
        image.sprite = sprite;
        image.gameObject.SetActive(true);
    }

    /// <summary>
    /// 音声プレビュー
    /// </summary>
    /// <param name="audioClip"></param>
    private void PreviewAudio(AudioClip audioClip)
    {
        // Only assigns the clip; playback waits for the play button.
        audioSource.clip = audioClip;
        audioSource.gameObject.SetActive(true);
        playButton.gameObject.SetActive(true);
    }

    /// <summary>
    /// アドベンチャープレビュー
    /// </summary>
    /// <param name="advImportScenarios"></param>
    private void PreviewAdv(AdvImportScenarios advImportScenarios)
    {
        // Stores the scenario for the adventure button and reveals the label field.
        advButton.gameObject.SetActive(true);
        senarioLabel.gameObject.SetActive(true);
        senarioData = advImportScenarios;
    }

    private void PreviewGameObject(GameObject obj)
    {
        // Prefabs with an Avatar component go under battleUnit with back and next navigation; any
        // other prefab goes under previewObject, scaled 15 times in x and y.
        if (obj.GetComponent<BattleStage.Scripts.Avatar.Avatar>() != null)
        {
            avatar = Instantiate(obj, battleUnit.transform);
            avatar.name = "Avatar";
            backButton.gameObject.SetActive(true);
            nextButton.gameObject.SetActive(true);
            battleUnit.SetActive(true);
            avatarIndex = -1;
            childNum = avatar.transform.childCount;
        }
        else
        {
            gameObj = Instantiate(obj,previewObject.transform);
            gameObj.name = "GameObj";
            gameObj.transform.localScale = new Vector3(15,15,1);
            gameObj.SetActive(true);
        }
    }

    /// <summary>
    /// Empties the three fields and focuses the first.
    /// </summary>
    private void InitInput()
    {
        inputField1.text = string.Empty;
        inputField2.text = string.Empty;
        senarioLabel.text = string.Empty;
        inputField1.ActivateInputField();
    }
}
