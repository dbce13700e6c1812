/*
 * Switches the main and UI cameras' draw order, view area and position as the main and character
 * panels open and close, reached through the static instance that Awake sets.
 */
using UnityEngine;

public class CameraController : MonoBehaviour {
	//静态引用
	public static CameraController m_pIns = null;
	// Use this for initialization
	void Awake () {
		m_pIns = this;
	}

	//主界面显示 更改摄像机
	public void MainPanelRoleSetCamera()
	{
		MainCamera.SetViewArea(0.3f, 60f);
		// A higher depth draws later, so the UI camera draws over the main one.
		MainCamera.depth = 0;
		UICamera.depth = 1;
	}
	//主界面退出 复位摄像机
	public void MainPanelRoleResetCamera()
	{
		MainCamera.SetViewArea(-3f, 10f);
		MainCamera.depth = 1;
		UICamera.depth = 0;
	}

	//角色界面显示 更改摄像机
	public void CharacterPanelRoleSetCamera()
	{
		MainCamera.orthographic = true;
		MainCamera.SetViewArea(-3f, 10f);
		UICamera.depth = 0;
		MainCamera.transform.localPosition = new Vector3(-44.7f,0.072f,-2f);
	}
	//角色退出 复位摄像机
	public void CharacterPanelRoleResetCamera()
	{
		MainCamera.transform.localPosition = new Vector3(0f, 0.072f, -2f);
	}
	//主摄像机
	public Camera MainCamera = null;
	//界面摄像机
	public Camera UICamera = null;

}
