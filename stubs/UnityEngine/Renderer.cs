// Stand-in for UnityEngine's Renderer: holds its material (one per renderer, made on first use), draws nothing.
namespace UnityEngine
{
	public class Renderer : Component
	{
		Material m_Material;

		public Material sharedMaterial
		{
			get
			{
				if (m_Material == null)
					m_Material = new Material("Default-Material");
				return m_Material;
			}
		}

		public Material material
		{
			get { return sharedMaterial; }
			set { m_Material = value; }
		}
	}
}
