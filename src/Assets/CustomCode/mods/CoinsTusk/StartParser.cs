/*
 * Waits for two independent callbacks, custom-code initialization and config parsing. Each one
 * sets its own flag and calls TryShowStatus, so the scene decision runs once both have arrived, in
 * either order. Parsing also stores the banner and test flags statically and passes the allowed
 * languages on. The decision either shows the start popup, relaying status text to the label until
 * the end event fires, or skips it. Both paths load the next scene after one second.
 */
using System.Collections;
using AMConfigsParser;

using System.Linq;
using AlraTec;
using CustomCode;
using UnityEngine;

public class StartParser : MonoBehaviour
{
    public GameObject loading_gameObject;

    private bool customCodeIsInitialized;
    private bool parsingIsFinished;
    
    private UILabel _statusLabel;
    
    private const string BUILD_TYPE_TEST = "test";
    
    /// <summary>
    /// Static and true until parsing overwrites them, so later scenes can read the build flags.
    /// </summary>
    private static bool _banner = true;

    public static bool banner
    {
        get { return _banner; }
        private set { _banner = value; }
    }
    
    private static bool _isTest = true;
    
    public static bool isTest
    {
        get { return _isTest; }
        private set { _isTest = value; }
    }
    
    private void Start()
    {
        // Needs an object named StatusLabel with a UILabel component in the scene.
        _statusLabel = GameObject.Find("StatusLabel").GetComponent<UILabel>();
        
        //чекаем инициализацию кастомного кода             
        CustomResourcesManager.isInitPlugin(OnCustomCodeInitialized);
        
        //чекаем, когда конфиги спарсились
        AMParseJsonConfig.isParseEnd(OnParsingFinished);
    }

    private void OnCustomCodeInitialized()
    {
        customCodeIsInitialized = true;
        
        TryShowStatus();
    }

    private void OnParsingFinished()
    {
        AMProjectInfo amProjectInfo = AMParseJsonConfig.GetAMProjectInfo();
        AMBuildParams amBuildParams = AMParseJsonConfig.GetAMBuildParams();

        banner = amBuildParams.hasBanner;
        // Case-sensitive: only exactly "test" marks a test build.
        isTest = amBuildParams.build_type.Equals(BUILD_TYPE_TEST);
        
        //доступные языки
        var availableLanguages = amProjectInfo.availableLanguages
                       .Intersect(
                           amBuildParams.language
                       ).ToArray();
        
        // Holds the project languages also listed in the build, in project order without
        // duplicates; e.g. project {en, ru, de} and build {de, en} give {en, de}.
        WordsSelectLanguage.SetWords(availableLanguages);
        
        parsingIsFinished = true;
        
        TryShowStatus();
    }
    
    private void TryShowStatus()
    {
        if (customCodeIsInitialized && parsingIsFinished)
        {
            bool needShowStatus = AlraTec.AlraTec.isShowStartPopup();

            if (needShowStatus)
            {
                StartShowStatus();
            }
            else
            {
                EndStartScene();
            }
        }
    }

    private void StartShowStatus()
    {
        // From here on, label updates and the scene switch come from these events rather than from
        // TryShowStatus.
        AlraTec.AlraTec.ChangeStatus += ChangeStatus;
        AlraTec.AlraTec.EndShowStatus += EndShowStatus;
        
        AlraTec.AlraTec.SetStatus(new[]
        {
            "Collecting toys...",
            "Building menu...",
            "Waiting for soldiers...",
            "Picking up guns...",
        }, false);

        if (loading_gameObject != null)
        {
            loading_gameObject.SetActive(true);
        }
        
    }

    private void ChangeStatus(string statusText, float speed)
    {
        _statusLabel.text = statusText;
    }

    private void EndShowStatus()
    {
        EndStartScene();
    }

    private void EndStartScene()
    {
        //либо сразу, либо после деактивации показа попапа - перейдем к след.сцене
        StartCoroutine(nextScene());
    }

    IEnumerator nextScene()
    {
        yield return new WaitForSeconds(1f);
        // Loads the following build index, so a scene must come after this one in the build order.
        Application.LoadLevel(Application.loadedLevel+1);
    }
    
}
