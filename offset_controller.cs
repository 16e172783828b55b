/*
 * Scrolls dino_materail's main texture sideways. The speed is static, so the button handlers set
 * it for every instance at once.
 */
using UnityEngine;

public class offset_controller : MonoBehaviour {
	public Material dino_materail;
	static float scrollSpeed=0;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		// The offset is elapsed time times speed, so changing speed jumps it: at 10 s, walk gives
		// -0.2 and run gives -1.0.
		float offset = Time.time * scrollSpeed;
		dino_materail.SetTextureOffset ("_MainTex", new Vector2 (offset,0));
	}
	public void Normal_speed()
	{
		scrollSpeed = 0;
	}
	public void walk_speed()
	{
		scrollSpeed = -0.02f ;
	}
	
	public void run_speed()
	{
		scrollSpeed = -0.1f;
	}
	public void Angry_speed()
	{
		scrollSpeed = 0f;
	}
	public void Sit_speed()
	{
		scrollSpeed = 0;
	}
	public void stop_speed()
	{
		scrollSpeed = 0;
	}
	public void hide_speed()
	{
	
	}
}
