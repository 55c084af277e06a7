/*
 * Plays a staged open and close animation for an inventory panel in fixed ticks, following the
 * GlobalInterface.InterfaceInventary flag. Opening fills eight slot icons from
 * GlobalInventary.ItemsPlayer, fades in the main image, grows and fills a line image, then reveals
 * the item images one after another with a sound each. Closing fades all of these out. Only once
 * both the first item and the main image reach zero alpha does it reset sizes and fill, so the
 * next opening starts from rest. End and EndFinish gate the phases, so a reopen waits for the
 * close to finish.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

//Скрипт для интерфейса инвентаря.
[Serializable]
public class InterfaceInventary : MonoBehaviour
{
    public Image ImgMain;
    public Image ImgLine;
    public Image[] ImgItems;
    public Image[] ImgItemInventary;
    public RectTransform RecLine;
    public RectTransform[] RecItems;
    public AudioClip OpenSound;
    public AudioClip CloseSound;
    public AudioClip ItemSound;
    public Sprite NoneIcon;
    private AudioSource Aud;
    /// <summary>
    /// Open stage: 0 means the main image is fading in, 1 means the line is growing, 2 means items
    /// are revealing; it is reset to 0 while closing.
    /// </summary>
    private int TimeInt;
    /// <summary>
    /// While opening, this is the index of the item being revealed; while closing, ItemInt - 1
    /// marks the lowest index that is fading out.
    /// </summary>
    private int ItemInt;
    /// <summary>
    /// Shared counter for every loop in FixedUpdate.
    /// </summary>
    private int i;
    /// <summary>
    /// True while the close runs; it blocks the opening branch even if the flag turns back on.
    /// </summary>
    private bool End;
    private bool EndFinish = true;
    
    // Use this for initialization
    public virtual void Start()
    {
        Aud = GetComponent<AudioSource>();
    }
    
    public virtual void FixedUpdate()
    {
        if (GlobalInterface.InterfaceInventary && !End)
        {
            // EndFinish is true only after a full close, and at the start, so the open sound plays
            // once per opening.
            if (EndFinish)
            {
                Aud.PlayOneShot(OpenSound, Aud.volume + 0.5f);
            }
            EndFinish = false;
            i = 0;
            // Assumes ItemsPlayer and ImgItemInventary each hold at least 8 entries; empty slots
            // show NoneIcon, and slots refresh every tick while open.
            while (i < 8)
            {
                if (GlobalInventary.ItemsPlayer[i] != null)
                {
                    ImgItemInventary[i].sprite = GlobalInventary.ItemsPlayer[i].GetComponent<ItemWorld>().IconItem;
                }
                if (GlobalInventary.ItemsPlayer[i] == null)
                {
                    ImgItemInventary[i].sprite = NoneIcon;
                }
                ++i;
            }
            if (!(ImgMain.color.a >= 1))
            {
                Color mainColor = ImgMain.color;
                mainColor.a = mainColor.a + 0.1f;
                ImgMain.color = mainColor;
            }
            // Starting from 0, the first +0.1 tick already meets this, so stage 1 begins on the
            // first open tick.
            if (!(ImgMain.color.a < 0.1f) && TimeInt == 0)
            {
                TimeInt = 1;
            }
            if (TimeInt > 0)
            {
                if (!(RecLine.sizeDelta.x >= 256))
                {
                    // Eases both axes 1/8 of the way to 256 per tick, for example from 100 to
                    // 119.5 on the first tick.
                    RecLine.sizeDelta = RecLine.sizeDelta + new Vector2((256 - RecLine.sizeDelta.x) / 8, (256 - RecLine.sizeDelta.y) / 8);
                }
                if (!(ImgLine.fillAmount >= 1))
                {
                    ImgLine.fillAmount = ImgLine.fillAmount + (1 - ImgLine.fillAmount) / 15;
                }
                if (!(ImgLine.color.a >= 1))
                {
                    Color lineColor = ImgLine.color;
                    lineColor.a = lineColor.a + 0.1f;
                    ImgLine.color = lineColor;
                }
            }
            // Line alpha reaches 0.25 on its third tick (0.1, 0.2, 0.3), which starts the item
            // stage.
            if (!(ImgLine.color.a < 0.25f) && TimeInt == 1)
            {
                TimeInt = 2;
            }
            if (TimeInt == 2)
            {
                for (i = 0; i < ImgItems.Length; i++)
                {
                    if (i <= ItemInt)
                    {
                        if (!(RecItems[i].sizeDelta.x <= 64))
                        {
                            // Shrinking toward 64 starts only once an item is past half alpha, by
                            // a third of the gap per tick: from 80 to 74.7, then to 71.1.
                            if (!(ImgItems[i].color.a <= 0.5f))
                            {
                                RecItems[i].sizeDelta = RecItems[i].sizeDelta - new Vector2((RecItems[i].sizeDelta.x - 64) / 3, (RecItems[i].sizeDelta.y - 64) / 3);
                            }
                        }
                        if (!(ImgItems[i].color.a >= 1))
                        {
                            Color itemColor = ImgItems[i].color;
                            itemColor.a = itemColor.a + 0.1f;
                            ImgItems[i].color = itemColor;
                        }
                        // The current item passes 0.1 alpha on its second tick and advances
                        // ItemInt, and the next index starts later in this same loop, so each item
                        // begins two ticks after the one before. After the last item, ItemInt
                        // equals the array length and no more sounds play.
                        if (ItemInt == i)
                        {
                            if (!(ImgItems[i].color.a <= 0.1f))
                            {
                                ItemInt++;
                                Aud.PlayOneShot(ItemSound, Aud.volume + 0.2f);
                            }
                        }
                    }
                }
            }
        }
        // Runs only if an opening began, since EndFinish is true at rest; CloseSound plays once
        // because End is set right after.
        if (!GlobalInterface.InterfaceInventary && !EndFinish)
        {
            if (!End)
            {
                Aud.PlayOneShot(CloseSound, Aud.volume + 0.5f);
            }
            End = true;
        }
        if (End && !EndFinish)
        {
            TimeInt = 0;
            if (!(ImgMain.color.a <= 0))
            {
                Color mainColor = ImgMain.color;
                mainColor.a = mainColor.a - 0.25f;
                ImgMain.color = mainColor;
            }
            if (!(ImgLine.color.a <= 0))
            {
                Color lineColor = ImgLine.color;
                lineColor.a = lineColor.a - 0.1f;
                ImgLine.color = lineColor;
            }
            if (!(ImgLine.fillAmount >= 1))
            {
                ImgLine.fillAmount = ImgLine.fillAmount + (1 - ImgLine.fillAmount) / 5;
            }
            if (!(RecLine.sizeDelta.x >= 512))
            {
                RecLine.sizeDelta = RecLine.sizeDelta + new Vector2((512 - RecLine.sizeDelta.x) / 25, (512 - RecLine.sizeDelta.y) / 25);
            }
            i = 0;
            while (i < ImgItems.Length)
            {
                // Every item shrinks by 0.1 per tick during closing, whatever its fade.
                RecItems[i].sizeDelta = RecItems[i].sizeDelta - new Vector2(0.1f, 0.1f);
                // Fading front: with ItemInt at 8 after a full open, item 7 fades and drops below
                // 0.9 on its first tick, so ItemInt falls to 6 and indices from 5 up fade. The
                // front keeps moving down two indices each time, and once ItemInt reaches 0 or
                // below every item fades.
                if (i >= ItemInt - 1)
                {
                    if (!(ImgItems[i].color.a <= 0))
                    {
                        Color itemColor = ImgItems[i].color;
                        itemColor.a = itemColor.a - 0.15f;
                        ImgItems[i].color = itemColor;
                    }
                    if (ItemInt - 1 == i)
                    {
                        if (!(ImgItems[i].color.a >= 0.9f))
                        {
                            ItemInt -= 2;
                            Aud.PlayOneShot(ItemSound, Aud.volume + 0.2f);
                        }
                    }
                }
                i++;
            }
            // Restores the rest sizes the opening eases from: the line from 100 toward 256, and
            // the items from 80 down toward 64.
            if (!(ImgItems[0].color.a > 0))
            {
                if (!(ImgMain.color.a > 0))
                {
                    ItemInt = 0;
                    EndFinish = true;
                    End = false;
                    ImgLine.fillAmount = 0f;
                    RecLine.sizeDelta = new Vector2(100f, 100f);
                    for (i = 0; i < ImgItems.Length; i++)
                    {
                        RecItems[i].sizeDelta = new Vector2(80f, 80f);
                    }
                }
            }
        }
    }
}
