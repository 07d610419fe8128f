// Replacement for third-party UIEffects: Gradient
using UnityEngine.UI;

public class Gradient : BaseMeshEffect
{
}
