/*
 * Base for UI panels that load a Resources prefab on first Open and then toggle it active. The
 * first Open instantiates the prefab under the Anchor object and calls the subclass OnCreate to
 * bind widgets; later Opens only reactivate it.
 */
using UnityEngine;

public abstract class ViewModule {
	public ViewModule(string path){
		Path = path;
	}
	
	public GameObject LocalObject{get;set;}
	public Transform Parent{get;set;}
	public string Path{get;set;}

	public abstract void OnCreate();

	public void DestroyLocal(){
		if(LocalObject){
			Transform.Destroy(this.LocalObject);
		}
	}
	
	public virtual void Open(){
		if(Parent == null){
			Parent = GameObject.Find("Anchor").transform;
		}
		// The first open returns right after OnCreate without calling SetActive, so the prefab's
		// saved active state applies.
		if(this.LocalObject == null){
			
			// GuanKaUI is placed at world x 510 and is not parented.
			if(Path == "UI/GuanKaUI")
			{
				LocalObject = Transform.Instantiate(Resources.Load<GameObject>(this.Path),this.Parent.transform.position,Quaternion.identity) as GameObject;
				LocalObject.transform.position = new Vector3(510,0,0);
				LocalObject.transform.localScale = Vector3.one;
			}
			else
			{
				Debug.Log(Path);
				LocalObject = Transform.Instantiate(Resources.Load<GameObject>(this.Path),this.Parent.transform.position,Quaternion.identity) as GameObject;
				LocalObject.transform.parent = Parent;
				LocalObject.transform.localScale = Vector3.one;
			}
			//add Event Listening
			OnCreate();
			return;
		}
		LocalObject.SetActive(true);
	}
	
	public virtual void Close(){
		if(LocalObject)
        {
            LocalObject.SetActive(false);
        }
		// In GamePlay with Restart inactive, time freezes; ZhanTingDaoJiShi is skipped while the
		// shop is open, or while the report is open and this panel is not the report.
		if(Application.loadedLevelName == "GamePlay"&&!Player.MyStaticPlayer.pmm.Restart.activeSelf)
		{
			Time.timeScale = 0;
			if(!PlayerProperties.ppts.m_shop.IsOpen())
			{
				if(!(this is ReportViewModule)&&PlayerProperties.ppts.m_report.IsOpen())
				{
					return;
				}
				Player.MyStaticPlayer.pmm.ZhanTingDaoJiShi();
			}

		}
	}
	
	public bool IsOpen(){
		if(LocalObject == null){
			return false;
		}
		return LocalObject.activeSelf;
	}
	
	public T GetViewModule<T>() where T : ViewModule{
		return (T)this;
	}
}
