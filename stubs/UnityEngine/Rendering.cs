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
	}
	public partial class MeshRenderer : Renderer { }

	public partial class Camera : Behaviour
	{
		public float fieldOfView = 60;
		public static Camera main { get { return GameObject.FindGameObjectWithTag("MainCamera")?.GetComponent<Camera>(); } }
	}
}
