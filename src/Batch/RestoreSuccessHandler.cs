using System.Collections.Generic;

namespace Batch
{
	/// <summary>
	/// Called when the purchased features are restored successfully.
	/// <param name="features">A list of Feature of, which the user purchased before</param>
	/// </summary>
	public delegate void RestoreSuccessHandler(List<Feature> features);
}
