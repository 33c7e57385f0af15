using UnityEngine;

public class UvAnimation : MonoBehaviour {

	private Material material;
	private Vector2  texOffset;
	public GameObject	m_Mesh;
	public GameObject ParentObject;
	// Use this for initialization
	void Start () {
		material = m_Mesh.renderer.material;
		texOffset = material.GetTextureOffset("_MainTex");
	}
	
	// Update is called once per frame
	void Update () {
	
		// The offset moves one texture width per second. Alpha drops 0.01 per frame, so it goes
		// from 1 to 0 in 100 frames, whatever the frame rate.
		texOffset.x += Time.deltaTime;
		material.SetTextureOffset("_MainTex",texOffset);
		m_Mesh.renderer.material.color -= new Color(0,0,0,0.01f);
	}
}
