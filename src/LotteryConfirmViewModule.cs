/*
 * Shows a result icon after a delay. Open starts a coroutine that waits 1.8 seconds, then opens
 * the view and sets the icon sprite to Bride, replaying its scale tween. Bride is read only after
 * the wait.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using Color = UnityEngine.Color;

public class LotteryConfirmViewModule : ViewModule
{
    private UISprite m_iconSprite;
    public string Bride;
    public LotteryConfirmViewModule(string path)
        : base(path)
    {
    }

    public override void OnCreate()
    {
        Dictionary<string, GameObject> dic = ViewTool.collectAllGameObjects(LocalObject);
        dic["yesButton"].GetComponent<UIButton>().onClick.Add(new EventDelegate(OnClickYesButton));
        m_iconSprite = dic["ConfirmIcon"].GetComponent<UISprite>();
    }
    public override void Open()
    {
        CoroutineManager.CreateCoroutine(CoroutineManagerType.LOTTERYCONFIRM, WaitOpen());
       
    }
    public IEnumerator WaitOpen()
    {
        yield return new WaitForSeconds(1.8f);
        base.Open();
        SetIconName(this.Bride);
    }
    void OnClickYesButton()
    {
        // Stops the delayed-open coroutine if it is still pending, then closes.
        CoroutineManager.DestroyCoroutine(CoroutineManagerType.LOTTERYCONFIRM);
        Close();
    }
    private void SetIconName(string name)
    {
        m_iconSprite.spriteName = name;
        // Resetting before PlayForward restarts the scale tween from its start on every open, not
        // only the first.
        m_iconSprite.GetComponent<TweenScale>().ResetToBeginning();
        m_iconSprite.GetComponent<TweenScale>().PlayForward();
    }
}
