using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;

public class ButtonAddPeople : MonoBehaviour, IPointerDownHandler, IPointerUpHandler
{
    public Text[] m_priceTexts;

    public GameObject m_contentActive;
    public GameObject m_contentNotActive;

    Coroutine m_holdRoutine;

    private IEnumerator Start()
    {
        for (int i = 0; i < m_priceTexts.Length; i++)
        {
            m_priceTexts[i].text = ResourceManager.CurrentPeoplePrice.ToString();
        }
        CheckFinance();

        // The free first rocket person is added after a 0.02 s wait, not in the same frame as the
        // price setup.
        yield return new WaitForSeconds(0.02f);

        if (GameManager.IsMarsEnabled())
            ResourceManager.AddPeopleToRocket(1, true);
    }

    private void OnEnable()
    {
        ResourceManager.OnCoinAmountChanged += CheckFinance;
    }

    private void OnDisable()
    {
        ResourceManager.OnCoinAmountChanged -= CheckFinance;
    }

    /// <summary>
    /// A press buys once immediately, then Hold keeps buying until release. Any earlier hold
    /// routine is stopped first, so only one runs.
    /// </summary>
    public void OnPointerDown(PointerEventData data)
    {
        Buy();

        if (m_holdRoutine != null)
            StopCoroutine(m_holdRoutine);

        m_holdRoutine = StartCoroutine(Hold());
    }

    public void OnPointerUp(PointerEventData data)
    {
        if (m_holdRoutine != null)
            StopCoroutine(m_holdRoutine);
    }

    IEnumerator Hold()
    {
        // Repeat timing: after 0.225 s, 11 buys at 0.125 s (counter 50 down to 40), then 40 buys
        // at 0.07 s (39 down to 0), then one every 0.035 s.
        yield return new WaitForSeconds(0.225f);

        int timesToSpeedUp = 50;

        while (true)
        {
            if (timesToSpeedUp >= 40)
            {
                yield return new WaitForSeconds(0.125f);
            }
            else if (timesToSpeedUp >= 0)
            {
                yield return new WaitForSeconds(0.07f);
            }
            else
            {
                yield return new WaitForSeconds(0.035f);
            }

            timesToSpeedUp--;

            Buy();
        }
    }

    public void Buy()
    {
        if (ResourceManager.HasEnoughCoins(ResourceManager.CurrentPeoplePrice))
        {
            // The price is charged before AddPeopleToRocket raises it by one: a buy at price 3
            // costs 3, and the next one costs 4.
            ResourceManager.DeductCoins(ResourceManager.CurrentPeoplePrice);
            ResourceManager.AddPeopleToRocket(1);

            for (int i = 0; i < m_priceTexts.Length; i++)
            {
                m_priceTexts[i].text = ResourceManager.CurrentPeoplePrice.ToString();
            }
            CheckFinance();
            AudioManager.Instance.PlaySFX(AudioManager.Instance.Clips.spawnPeople, 0.5f);
        }
    }

    /// <summary>
    /// Rereads the saved balance and the current price, so it works as an OnCoinAmountChanged
    /// handler whatever amount is passed.
    /// </summary>
    public void CheckFinance(int change = 0)
    {
        bool enoughMoney = ResourceManager.CurrentCoinAmount >= ResourceManager.CurrentPeoplePrice;
        SetActive(enoughMoney);
    }

    public void SetActive(bool active)
    {
        m_contentActive.SetActive(active);
        m_contentNotActive.SetActive(!active);
    }
}
