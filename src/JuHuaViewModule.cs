/*
 * A view with no controls of its own: OnCreate finds nothing, and Open and Close only defer to
 * ViewModule.
 */
using System.Drawing;
using UnityEngine;
using Color = UnityEngine.Color;

public class JuHuaViewModule : ViewModule
{
    public JuHuaViewModule(string path)
        : base(path)
    {
    }

    public override void Open()
    {
        base.Open();
    }


    public override void OnCreate()
    {
    }
    public override void Close()
    {
        base.Close();
       
    }
}
