/*
 * Ends the water game when the Colspher object enters this trigger while GameWater.tmInWater is
 * above zero: it clears GameWater.Game, invokes End and destroys this object, so it fires once.
 */
using System;
using UnityEngine;
using UnityEngine.Events;

[Serializable]
public class ThePastInvisibleFish : MonoBehaviour
{

    public GameObject Colspher;
    public ThePastWaterTrigger GameWater;
    public UnityEvent End;
    public ThePastInvisibleFish()
    {
    }

    public virtual void OnTriggerEnter(Collider other)
    {
        if (other.gameObject == Colspher && GameWater.tmInWater > 0)
        {
            GameWater.Game = false;
            End.Invoke();
            Destroy(gameObject);
        }
    }

}
