/*
 * Bridges the game to an Android host activity. Each Post method calls a Java method of that name
 * on the current activity, and the matching public Get method takes the host's reply as a string.
 * Callers hand a delegate to a Post method; it is kept in a field and invoked when the reply
 * arrives, so only the most recent caller for each request is answered. Awake registers the
 * instance in the static m_builder, keeps it across scene loads and turns off the debug path, in
 * which Post methods answer locally instead.
 */
using UnityEngine;

public class SDKListen : MonoBehaviour
{
    private CallStringback m_aboutData = null;
    private CallBool m_moreGameWindow = null;
    private Callback m_pay = null;
    /// <summary>
    /// Awake sets this to false, so the local debug branches below only run if a method is called
    /// before Awake.
    /// </summary>
    private bool m_isDebug = true;

    private string _number = "number";

    public delegate void Callback();
    public delegate void CallBool(bool ok);

    public static SDKListen m_builder = null;
    void Awake()
    {
        DontDestroyOnLoad(this.gameObject);
        m_builder = this;
        m_isDebug = false;
    }

    //充值界面回调
    //callback:回调 ; info:回调用到的参数
    public void PostMeunWindow(Callback callback, PayIndex index)
    {
        if (!m_isDebug)
        {
            // Kept after use: GetMeunWindow calls it on every success reply, and it closes the
            // spinner opened below.
            m_pay = callback;
			//计费点ID
			Post("GetPayWindow", ((int)index).ToString());
			PlayerProperties.ppts.m_juhua.Open();
        }
        else
        {
            callback();
        }
    }
    public void GetMeunWindow(string info)
    {
		PlayerProperties.ppts.m_juhua.Close();
        // Expects at least two comma-separated integers; for example "0,100" gives result code 0
        // and amount 100. Fewer parts or non-numbers throw here, after the spinner has already
        // closed.
        string[] infolist = info.Split(',');
        PayConstant result = (PayConstant)int.Parse(infolist[0]);
        int weibi = int.Parse(infolist[1]);
        if (result == PayConstant.SUCCESS)
        {
            //支付成功 微币
            if (m_pay != null)
                m_pay();
        }

        DebugLog("客户端充值" + info);
    }



    //更多游戏相关展示
    public void PostMoreGameWindowToggle(string toggle,CallBool callBool)
    {
        m_moreGameWindow = callBool;
        if (!m_isDebug)
        {
            Post("GetMoreGameWindowToggle", string.Empty);
        }
        else
        {
            if (m_moreGameWindow != null)
                m_moreGameWindow(true);
        }
    }
    public void GetMoreGameWindowToggle(string toggle)
    {
        if (!m_isDebug)
        {
            if (m_moreGameWindow != null)
            {
                // Only "0" means off; any other string counts as on.
                m_moreGameWindow(toggle == "0" ? false : true);

                DebugLog("u=>r MoreGameWindowToggle" + toggle);
            }
        }
    }

	public void PostMoreGameWindow()
	{
		if (!m_isDebug)
		{
			Post("GetMoreGameWindow", string.Empty);
		}
	}

    //退出游戏框
    public void PostExitWindow()
    {
        if (!m_isDebug)
        {
            Post("GetExitWindow", string.Empty);
        }
    }



    //关于游戏界面
    public void PostAboutWindow(CallStringback info)
    {
        if (!m_isDebug)
        {
            m_aboutData = info;
            Post("GetAboutWindow", string.Empty);
        }
    
    }

    public void GetAboutWindow(string info)
    {
        if (m_aboutData != null)
            m_aboutData(info);

        DebugLog(info);
    }

    public void GetPause(string info)
    {
        // Only "0" (pause) and "1" (resume) change Time.timeScale; other values are ignored.
        if (info == "0")
        {
            Time.timeScale = 0.0F;
        }
        if (info == "1")
        {
            Time.timeScale = 1;
        }
    }


    /// <summary>
    /// 音乐开关
    /// </summary>
    public void PostMusicToggle()
    {
        if (!m_isDebug)
        {
            Post("GetMusicToggle", string.Empty);
        }
        else
        {
            PlayerProperties.ppts.m_isMusic = PlayerPrefs.GetInt("isMusic", 1);
            PlayerProperties.ppts.SetMusic(PlayerProperties.ppts.m_isMusic);
        }
    }


    public void GetMusicToggle(string toggle)
    {
        if (toggle == "0")
        {
            PlayerProperties.ppts.m_isMusic = 0;
            PlayerPrefs.SetInt("isMusic", 0);
            DebugLog("关闭音效");
        }
        if (toggle == "1")
        {
            PlayerProperties.ppts.m_isMusic = 1;
            PlayerPrefs.SetInt("isMusic", 1);
            DebugLog("打开音效");
        }
		// Runs for every reply, so an unrecognised value reapplies the current setting.
		PlayerProperties.ppts.SetMusic(PlayerProperties.ppts.m_isMusic);
    }


    public void Post(string method, params object[] args)
    {
        // Looks up UnityPlayer.currentActivity afresh on each call and disposes both Java
        // references afterwards; args become the Java method's parameters.
        using (AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer")) 
        {
            using (AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject>("currentActivity"))
            {
                jo.Call(method, args);
            }
        }
    }

    public void DebugLog(string info)
    {
        if (!m_isDebug)
        {
            // Outside debug, log text goes to the host's GetDebug method instead of the Unity
            // console.
            Post("GetDebug", info);
        }
        else
        {
            Debug.Log(info);
        }
    }
}
