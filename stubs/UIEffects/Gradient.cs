// Replaces the third-party UI effect script Gradient (a mesh effect component; only enabled is used).
using UnityEngine.UI;

public class Gradient : BaseMeshEffect
{
}
