/*
 * A help panel whose only behaviour is closing: OnCreate finds the button named ColosButton and
 * makes its click call Close.
 */
using UnityEngine;
using System.Collections.Generic;

using System.Drawing;
using Color = UnityEngine.Color;

public class HelpViewModule : ViewModule
{

    public HelpViewModule(string path)
        : base(path)
    {
    }

    public override void OnCreate()
    {

        Dictionary<string, GameObject> dic = ViewTool.collectAllGameObjects(LocalObject);
        dic["ColosButton"].GetComponent<UIButton>().onClick.Add(new EventDelegate(OnClickCloseButton));

    }
    void OnClickCloseButton()
    {
        Close();
    }

}
