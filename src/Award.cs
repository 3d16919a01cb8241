/*
 * Fetches the player's reward totals once, when the component starts. The Instance getter finds
 * the scene object named "Award". Start runs a coroutine that posts "action=Award" to award.php
 * through GameManager. The reply is split on ";;;" into the static gold and crystal counts.
 */
using UnityEngine;
using System.Collections;

public class Award : MonoBehaviour
{

    public static int currentGold = 0;
    public static int currentCrystal = 0;

    private static Award _instance = null;
    public static Award Instance
    {
        get
        {
            if (_instance == null)
            {
                GameObject awardObject = GameObject.Find("Award");
                _instance = awardObject.GetComponent<Award>();
            }
            return _instance;
        }
    }
    void Awake()
    {
    }

    // Use this for initialization
    void Start()
    {
        StartCoroutine(RequestAward());

    }

    // Update is called once per frame
    void Update()
    {

    }
    IEnumerator RequestAward()
    {
        string formData = "action=Award\n";
        Debug.Log(formData);
        HeaderMenu.DisplayServerMessage(true);
        yield return GameManager.Instance.StartCoroutine(GameManager.Instance.DoPost("award.php", formData));
        string response = GameManager.Instance.postMessage;
        Debug.Log(response);
        // The reply must contain the separator after at least one character. For example,
        // "120;;;5" gives 120 gold and 5 crystal, and a field that fails to parse becomes 0.
        if (response.IndexOf(";;;")>0)
        {
            string[] arr = response.Split(new string[] { ";;;" }, System.StringSplitOptions.None);
            int.TryParse(arr[0], out currentGold);
            int.TryParse(arr[1], out currentCrystal);
        }
    }
}
