using UnityEngine;

public class GuanKaPanel : MonoBehaviour {
    public UIPanel MyScrollWiewPanel;
    public UIGrid MyGrid;

    // Use this for initialization
    void Start()
    {
        // Scales from a 720x1280 layout. For example, a 1080x1920 screen gives a 1080 by 1545
        // rect.
        MyScrollWiewPanel.SetRect(0, 0, (720) * (Screen.width / 720f), (1030) * (Screen.height / 1280f));
        MyGrid.cellHeight = (855) * (Screen.height / 1280f);
        MyGrid.enabled = true;
            
    }

    // Update is called once per frame
    void Update()
    {

    }
}
