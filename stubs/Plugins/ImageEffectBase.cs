// Stand-in for Unity's standard-assets image-effect base class (ImageEffectBase), not the asset
// itself: it only hands its subclass a material, and no shader is checked.
using UnityEngine;

public class ImageEffectBase : MonoBehaviour
{
	Material effectMaterial;

	protected Material material {
		get {
			if (effectMaterial == null) {
				effectMaterial = new Material ();
			}
			return effectMaterial;
		}
	}
}
