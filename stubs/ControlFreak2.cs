// Stand-in for the ControlFreak2 touch controls plug-in, which is not here: the UI add-on is a
// behaviour that only has enabled.
using UnityEngine;

namespace ControlFreak2
{
	public class TouchControlPanelUnityUiAddOn : Behaviour
	{
	}
}
