/*
 * Shows two selected cards from a "#"-separated string. Each sprite is loaded from "Card/c" plus
 * its piece, and each card object is renamed to that piece.
 */
using UnityEngine;
using UnityEngine.UI;

public class XitoSelectCardController : MonoBehaviour {

    [SerializeField]
    private GameObject Card1;
    [SerializeField]
    private GameObject Card2;

    public void SetSelectCard(string cardsValue)
    {
        string[] separators = { "#" };
        string[] strlist = cardsValue.Split(separators, System.StringSplitOptions.RemoveEmptyEntries);
        // Empty pieces are dropped first, so "12##25" still counts as two; any other count leaves
        // both cards unchanged.
        if (strlist.Length == 2)
        {
            var spriteCard1 = Resources.Load("Card/c" + strlist[0], typeof(Sprite)) as Sprite;
            Card1.GetComponent<Image>().sprite = spriteCard1;
            Card1.name = strlist[0];

            var spriteCard2 = Resources.Load("Card/c" + strlist[1], typeof(Sprite)) as Sprite;
            Card2.GetComponent<Image>().sprite = spriteCard2;
            Card2.name = strlist[1];
        }
    }
}
