/*
 * Drives a horizontal auto-scroll whose speed ramps up and then slows to a stop. Awake registers
 * every child of Layout as an ItemScroll in Items and records the last child's position.
 * StartScroll and StopScroll only set the acceleration and a phase flag. Update then adds a *
 * deltaTime to speed each frame until the phase ends.
 */
using System.Collections.Generic;
using UnityEngine;

public class AutoScroll : MonoBehaviour
{
    public RectTransform Layout;
    public List<ItemScroll> Items;
    public ItemScroll item;
    public Vector3 LastPos;
    public float a;
    public float speed;
    public float speed2;
    public bool isAutoScroll;
    private bool isStartScroll;
    private bool isStopScroll;

    public delegate void Action();

    public delegate void ActionItemScroll(ItemScroll itemScroll);

    public delegate void ActionTransform(Transform transform);

    private void Awake()
    {
        SetupChildren();
    }

    private void Start()
    {

    }

    private void Update()
    {
        if (isStartScroll)
        {
            // StartScroll sets a to speed2 / 5, so from zero the speed reaches speed2 after five
            // seconds of this ramp.
            speed += a * Time.deltaTime;
            if (Mathf.Abs(speed) >= Mathf.Abs(speed2))
            {
                isStartScroll = false;
            }
        }

        if (isStopScroll)
        {
            speed += a * Time.deltaTime;
            // The stop ends once speed has crossed zero in the direction of a. This clears
            // isAutoScroll.
            if (speed * Mathf.Sign(a) >= 0)
            {
                isAutoScroll = false;
                isStopScroll = false;
            }
        }
    }

    private void SetupChildren()
    {
        SetupChildren(delegate (Transform transform)
        {
            ItemScroll itemScroll = transform.GetComponent<ItemScroll>();
            Items.Add(itemScroll);
            itemScroll.AutoScrollController = this;
        });
        // Throws if Layout has no children, since the index would be -1.
        LastPos = Layout.GetChild(Layout.childCount - 1).localPosition;
    }

    public void StartScroll()
    {
        isAutoScroll = true;
        a = speed2 / 5;
        isStartScroll = true;
        isStopScroll = false;
    }

    public void StopScroll()
    {
        // The distance starts as the item's x offset from this rect's horizontal middle. It is
        // moved up by one layout width when the item is at or before that middle.
        float distance = item.transform.localPosition.x - GetComponent<RectTransform>().sizeDelta.x / 2;
        if (distance <= 0)
        {
            distance += Layout.sizeDelta.x;
        }

        do
        {
            // This uses v² = 2ad: a is the deceleration that brings speed to zero over distance.
            // Example with speed -300 and distance 100: a = 90000 / 200 = 450, which is above 100,
            // so another layout width is added and the loop repeats. The loop ends once a is at
            // most |speed| / 3, so the stop lasts at least three seconds.
            a = speed * speed / (2 * distance);
            distance += Layout.sizeDelta.x;
        }
        while (a > -speed / 3);
        isStartScroll = false;
        isStopScroll = true;
    }

    private void SetupChildren(ActionTransform action)
    {
        for (int i = 0; i < Layout.childCount; i++)
        {
            action(Layout.GetChild(i));
        }
    }

    private void SetupChildren(ActionItemScroll action)
    {
        for (int i = 0; i < Items.Count; i++)
        {
            action(Items[i]);
        }
    }
}
