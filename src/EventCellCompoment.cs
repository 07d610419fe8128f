/*
 * An empty component: it adds no data or behaviour to its GameObject.
 */
using UnityEngine;

public class EventCellCompoment : MonoBehaviour
{
}
