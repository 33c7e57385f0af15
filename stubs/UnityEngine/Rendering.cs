// Engine stand-in (Unity 4 is not here): cameras, renderers and lights hold their settings; nothing is drawn.
namespace UnityEngine
{
	public partial class Renderer : Component
	{
		public bool enabled = true;
		Material mat;
		public Material sharedMaterial;
		/// <summary>Unity gives each renderer its own copy of the shared material on first use.</summary>
		public Material material { get { if (mat == null) mat = sharedMaterial != null ? new Material(sharedMaterial) : new Material { name = "material" }; return mat; } set { mat = value; } }
		public Material[] materials { get { return new[] { material }; } set { if (value.Length > 0) material = value[0]; } }
	}
	public partial class MeshRenderer : Renderer { }
	public partial class SkinnedMeshRenderer : Renderer { }
	public partial class MeshFilter : Component { public Mesh mesh, sharedMesh; }
	public partial class Light : Behaviour { public Color color = Color.white; public float intensity = 1, range = 10; }

	public partial class Camera : Behaviour
	{
		public float fieldOfView = 60, nearClipPlane = 0.3f, farClipPlane = 1000, depth;
		public static Camera main { get { return GameObject.FindGameObjectWithTag("MainCamera")?.GetComponent<Camera>(); } }
		public Vector3 WorldToScreenPoint(Vector3 p)
		{
			Vector3 l = transform.InverseTransformPoint(p);
			float f = Screen.height / 2f / Mathf.Sin(fieldOfView * Mathf.Deg2Rad / 2) * Mathf.Cos(fieldOfView * Mathf.Deg2Rad / 2);
			return l.z <= 0 ? new Vector3(-1, -1, l.z) : new Vector3(Screen.width / 2f + l.x / l.z * f, Screen.height / 2f + l.y / l.z * f, l.z);
		}
		public Ray ScreenPointToRay(Vector3 s)
		{
			float f = Screen.height / 2f / Mathf.Sin(fieldOfView * Mathf.Deg2Rad / 2) * Mathf.Cos(fieldOfView * Mathf.Deg2Rad / 2);
			return new Ray(transform.position, transform.TransformDirection(new Vector3((s.x - Screen.width / 2f) / f, (s.y - Screen.height / 2f) / f, 1)));
		}
	}
}
