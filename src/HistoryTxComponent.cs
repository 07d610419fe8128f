/*
 * Fills one history row of a Tài/Xỉu bet record from a HistoryTXModel. SetData first writes the
 * plain fields. It then picks the bet side from the sign of MoneyBet and the return side from Pot.
 * Finally, the '#'-separated txDatCua and txTraVe strings overwrite the money and side labels
 * whenever each holds exactly two numbers, so these later steps win over the earlier ones.
 */
using UnityEngine;
using UnityEngine.UI;
using System;

public class HistoryTxComponent : MonoBehaviour
{
	[SerializeField] Text MatchNumb;
	[SerializeField] Text Time;
	[SerializeField] Text Pot;
	[SerializeField] Text TxtPotVe;
	[SerializeField] Text Result;
	[SerializeField] Text PotMoney;
	[SerializeField] Text WinMoney;
    [SerializeField] Text MatchID;
    [SerializeField] Text txtReturnMoney;
    [SerializeField] Image PotDat;
	[SerializeField] Image PotVe;
	[SerializeField] Sprite bgTai;
	[SerializeField] Sprite bgXiu;

	// Use this for initialization
	void Start ()
    {
	
	}
	
	// Update is called once per frame
	void Update ()
    {
	    
	}

	public void SetData(HistoryTXModel _data)
	{
        MatchNumb.text = _data.MatchNum.ToString();
        Time.text = _data.Time;
        Result.text = _data.Result;
        WinMoney.text = MPHelper.FormatGameMoney(_data.WinMoney);
        MatchID.text = _data.MatchID;
        txtReturnMoney.text = MPHelper.FormatGameMoney(_data.ReturnMoney);

        // A positive MoneyBet is shown as a Tài bet. Zero or a negative value is shown as Xỉu with
        // the sign removed, so -500 displays as 500.
        if (_data.MoneyBet > 0)
        {
            PotMoney.text = MPHelper.FormatGameMoney(_data.MoneyBet);

            Pot.text = "Tài";
        }
        else
        {
            PotMoney.text = MPHelper.FormatGameMoney(_data.MoneyBet * -1);

            Pot.text = "Xỉu";
        }

        // Pot 0 hides the return-side image, 1 labels it Tài, and any other value labels it Xỉu.
        if (_data.Pot == 0)
        {
            PotVe.transform.gameObject.SetActive(false);
        }
        else if (_data.Pot == 1)
        {
            TxtPotVe.text = "Tài";
        }
        else
        {
            TxtPotVe.text = "Xỉu";
        }

        string[] seps = { "#" };

        // RemoveEmptyEntries makes "100#200" and "#100#200#" both yield two parts. Any other count
        // leaves the texts set above untouched.
        string[] str_datCua = _data.txDatCua.Split(seps, StringSplitOptions.RemoveEmptyEntries);
        string[] str_traVe = _data.txTraVe.Split(seps, StringSplitOptions.RemoveEmptyEntries);

        if(str_datCua.Length == 2)
        {
            PotMoney.text = "T " + MPHelper.FormatPotBet(double.Parse(str_datCua[0])) + " - X " + MPHelper.FormatPotBet(double.Parse(str_datCua[1]));        
        }
        if(str_traVe.Length == 2)
        {
            txtReturnMoney.text = "T " + MPHelper.FormatPotBet(double.Parse(str_traVe[0])) + " - X " + MPHelper.FormatPotBet(double.Parse(str_traVe[1]));
        }

        // With two parts, "100#0" gives Tài, "0#100" gives xỉu, and two positives give both sides.
        // A pair like "100#-5" matches no branch, so Pot keeps the side chosen from MoneyBet. A
        // non-numeric part makes double.Parse throw.
        if (str_datCua.Length == 2)
        {
            if (double.Parse(str_datCua[0]) > 0 && double.Parse(str_datCua[1]) > 0)
            {
                Pot.text = "Tài - xỉu";
            }
            else
            {
                if (double.Parse(str_datCua[0]) == 0)
                {
                    Pot.text = "xỉu";
                }
                else if (double.Parse(str_datCua[1]) == 0)
                {
                    Pot.text = "Tài";
                }
            }
        }
	}
}
