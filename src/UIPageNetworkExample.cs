/*
 * Records network responses as text: each Responsed handler appends a line tagged with Time.time
 * to innerText, and some handlers add a second line of details.
 */
using UnityEngine;
using System.Collections.Generic;

public class UIPageNetworkExample : MonoBehaviour
{
    public string phoneNumber = string.Empty;

#region old
    private string inputNickname = "nickname";
    private string inputGiftId = string.Empty;
    private Vector2 scrollViewVector = Vector2.zero;
    private string innerText = "Page Initialized.\n";
#endregion

    void Start()
    {
        // A missing phone number is replaced by a fixed default, so the field is never empty after
        // Start.
        phoneNumber = DzPhoneNumber.phoneNumber;

        if(string.IsNullOrEmpty(phoneNumber))
        {
            phoneNumber = "01000000000";
        }
    }

    public void ResponsedFailure(string text)
    {
        // The failure text stays on the same line as the timestamp.
        string receivedTime = "ResponsedFailure. Time.time:" + Time.time + " " + text + "\n";
        innerText += receivedTime;
    }

    public void ResponsedLoginRequired()
    {
        string receivedTime = "Received. Time.time:" + Time.time + " [ResponsedLoginRequired]\n";
        innerText += receivedTime;
    }

    public void ResponsedLoginOk()
    {
        string receivedTime = "Received. Time.time:" + Time.time + " [ResponsedLoginOk]\n";
        innerText += receivedTime;
    }

    public void ResponsedPlayerNotFound()
    {
        string receivedTime = "Received. Time.time:" + Time.time + " [ResponsedPlayerNotFound]\n";
        innerText += receivedTime;
    }

    public void ResponsedPlayerCreateOk()
    {
        string receivedTime = "Received. Time.time:" + Time.time + " [ResponsedPlayerCreateOk]\n";
        innerText += receivedTime;
    }

    public void ResponsedRankAddOk()
    {
        string receivedTime = "Received. Time.time:" + Time.time + " [ResponsedRankAddOk]\n";
        innerText += receivedTime;
    }

    /// <summary>
    /// Once is written in preference to Permanent when both flags are set; with neither, only the
    /// code and prices appear. Example: code 7, prices 100 and 50, with once set, gives
    /// ItemCode:7(purchase:100 upgrade:50) Once.
    /// </summary>
    public void ResponsedStore(int itemCode, int pricePurchase, int priceUpgrade, bool isOnce, bool isPermanent)
    {
        string additional = "ItemCode:" + itemCode + "(purchase:" + pricePurchase + " upgrade:" + priceUpgrade + ")";

        if (isOnce)
        {
            additional += " Once";
        }
        else if (isPermanent)
        {
            additional += " Permanent";
        }

        string receivedTime = "Received. Time.time:" + Time.time + " [ResponsedStore]\n";
        innerText += receivedTime;
        innerText += additional + "\n";
    }

    public void ResponsedGiftExist(int giftId)
    {
        string receivedTime = "Received. Time.time:" + Time.time + " [ResponsedGiftExist. giftId:" + giftId + "]\n";
        innerText += receivedTime;
    }

    /// <summary>
    /// Gold takes precedence over cash, and cash over an item with a positive code; otherwise the
    /// detail line is just Gift. Example: isCash with amount 30 gives Gift Cash:30.
    /// </summary>
    public void ResponsedGiftOpened(bool isGold, bool isCash, int itemCode, int giftAmount)
    {
        string additional = "Gift ";

        if (isGold)
        {
            additional += "Gold:" + giftAmount;
        }
        else if (isCash)
        {
            additional += "Cash:" + giftAmount;
        }
        else if (itemCode > 0)
        {
            additional += "Item(" + itemCode + "):" + giftAmount;
        }

        string receivedTime = "Received. Time.time:" + Time.time + " [ResponsedGiftOpened]\n";
        innerText += receivedTime;
        innerText += additional + "\n";
    }

    public void ResponsedNotice(string textHtml)
    {
        string receivedTime = "Received. Time.time:" + Time.time + " [ResponsedNotice]\n";
        innerText += receivedTime;
        // The notice text is appended as given, HTML included.
        innerText += textHtml + "\n";
    }

    public void ResponsedRankDisplay(int rankTypeRequested, List<object> rankList, int hasMoreList)
    {
        string receivedTime = "Received. Time.time:" + Time.time + " [ResponsedRankDisplay]\n";
        innerText += receivedTime;
        // Only the request type, the list size and the more-list flag are logged, not the rank
        // entries themselves.
        innerText += "rankTypeRequested:" + rankTypeRequested + "\n";
        innerText += "rankList.Count:" + rankList.Count + "\n";
        innerText += "hasMoreList:" + hasMoreList + "\n";
    }
}
