/*
 * Moves a target object along a path of local-space nodes with iTween and draws that path as a
 * gizmo. Start converts the nodes to world space once, places the target on the first point and
 * starts a MoveTo tween, with or without a look target. The tween calls OnStart and OnComplete on
 * this object by name, and they fire the optional PathEvent callbacks. In the editor the gizmo is
 * rebuilt from the nodes each time; in play mode it shows the path cached by Start.
 */
using UnityEngine;
using System.Collections.Generic;
using UnityEngine.Serialization;


[AddComponentMenu("Tools/Path/DrawPath")]
public class DrawPath : MonoBehaviour {

	public string m_pathName = "new Path";
	public Color m_pathColor = Color.cyan;
	/// <summary>
	/// Offsets relative to this object's transform, not world positions; GetPathByNode converts
	/// them.
	/// </summary>
	public List<Vector3> m_nodes = new List<Vector3>();
	public GameObject m_targetObject;
	public GameObject m_looktarget;
	public bool m_pathVisible = true;
	/// <summary>
	/// Tween duration passed to iTween as "time".
	/// </summary>
	public float m_time = 1;	
	public iTween.EaseType m_easeType = iTween.EaseType.linear;
	public iTween.LoopType m_loopType = iTween.LoopType.none;
	public float m_delay = 0;
	public PathEvent m_onStart;
	public PathEvent m_onFinish;
	/// <summary>
	/// Stays empty unless Start ran with a target and at least one node.
	/// </summary>
	private Vector3[] m_path = new Vector3[0];
	
	
	void OnDrawGizmos() {
		if(m_pathVisible) {


			// In play mode the cached path is drawn, so moving this object afterwards does not
			// shift the gizmo.
			if(Application.isPlaying) {
				if( m_nodes.Count > 1 ) {
					iTween.DrawPathGizmos(m_path, m_pathColor);
				}
			}
			else {
				if( m_nodes.Count > 1 ) {
					Vector3[] drawNodes = GetPathByNode();
					iTween.DrawPath(drawNodes, m_pathColor);
				}
				
			}
		}
	}
	
	void Start() {
		if(m_targetObject && m_nodes.Count > 0) {
			m_path = GetPathByNode();
			// Index 0 is always present here because Start checks for at least one node.
			m_targetObject.transform.position = m_path[0];
			if(m_looktarget)
			{
				m_targetObject.transform.LookAt(m_looktarget.transform);
			// The target also faces the look target for the whole tween through the "looktarget"
			// key.
			iTween.MoveTo(m_targetObject,iTween.Hash(
				"path", m_path,
				"time", m_time,
				"easetype", m_easeType,
				"looptype", m_loopType,
				"delay", m_delay,
			    "looktarget", m_looktarget.transform,
				"onstarttarget",gameObject,
				"onstart","OnStart",
				"oncompletetarget",gameObject,
				"oncomplete","OnComplete"
				));
			}
			else
			{
				iTween.MoveTo(m_targetObject,iTween.Hash(
				"path", m_path,
				"time", m_time,
				"easetype", m_easeType,
				"looptype", m_loopType,
				"delay", m_delay,
				"onstarttarget",gameObject,
				"onstart","OnStart",
				"oncompletetarget",gameObject,
				"oncomplete","OnComplete"
				));
			}
		}
	}
	
	/// <summary>
	/// Called by iTween by name, as the "onstart" message sent to this game object.
	/// </summary>
	void OnStart()
	{
		if(m_onStart != null)
		{
			m_onStart();
			Debug.Log("OnStart");
		}
	}
	
	
	void OnComplete()
	{
		if(m_onFinish != null)
		{
			m_onFinish();
			Debug.Log("OnComplete");
		}
	}
	private Vector3[] GetPathByNode() {

		//由于new Vector3数组后，返回实际是指针，修改数组内数据同时会修改原始数组，所以一定需要重新创建一个数组
		Vector3[] toConvert = m_nodes.ToArray();
		// TransformPoint applies position, rotation and scale, so the nodes follow this object
		// when it is moved or scaled.
		for(int i = 0; i < toConvert.Length; ++i) {
			toConvert[i] = transform.TransformPoint(m_nodes[i]);
		}
		
		return toConvert;
	}
}
