/*
 * Sets Animator bool parameters when the state this behaviour is attached to starts and ends. On
 * enter, every name in StartNameBoolOff is set false and then every name in StartNameBoolOn is set
 * true. On exit, the End lists are applied the same way. Because the Off list runs before the On
 * list, a name in both lists ends up true.
 */
using UnityEngine;

public class AnimationStopEnd : StateMachineBehaviour
{
    public string[] EndNameBoolOff;
    public string[] EndNameBoolOn;
    public string[] StartNameBoolOff;
    public string[] StartNameBoolOn;
    /// <summary>
    /// Shared loop counter, reset to zero before each list is walked.
    /// </summary>
    int i = 0;
	public override void OnStateEnter(Animator animator, AnimatorStateInfo stateInfo, int layerIndex)
	{
        if (StartNameBoolOff.Length > 0) {
            i = 0;
            while (i < StartNameBoolOff.Length)
            {
                animator.GetComponent<Animator>().SetBool(StartNameBoolOff[i], false);
                i++;
            }
        }
        if (StartNameBoolOn.Length > 0)
        {
            i = 0;
            while (i < StartNameBoolOn.Length)
            {
                animator.GetComponent<Animator>().SetBool(StartNameBoolOn[i], true);
                i++;
            }
        }
    }

	public override void OnStateExit(Animator animator, AnimatorStateInfo stateInfo, int layerIndex)
    {
        

        if (EndNameBoolOff.Length > 0)
        {
            i = 0;
            while (i < EndNameBoolOff.Length)
            {
                animator.GetComponent<Animator>().SetBool(EndNameBoolOff[i], false);
                i++;
            }
        }
        if (EndNameBoolOn.Length > 0)
        {
            i = 0;
            while (i < EndNameBoolOn.Length)
            {
                animator.GetComponent<Animator>().SetBool(EndNameBoolOn[i], true);
                i++;
            }
        }
    }
}
