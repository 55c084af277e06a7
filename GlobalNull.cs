/*
 * Puts the static fields shared by the dialogue, interface, player, inventory and first-person
 * classes back to their defaults. ResetNull offers the same reset as an instance method.
 */
using UnityEngine;

public class GlobalNull : MonoBehaviour
{
 /// <summary>
 /// Instance wrapper, so the static reset can be reached through a component reference.
 /// </summary>
 public void ResetNull()
 {
 FullResetGlobal();
 }

 public static void FullResetGlobal()
{
 GlobalDialogue.Action = false;
 // With DialogueScript null and Action false, nothing runs until a new script is assigned and
 // Action is raised again.
 GlobalDialogue.DialogueScript = null;
 GlobalDialogue.DialogNumber = 0;
 GlobalDialogue.ObjectTargetDialogue = null;
 GlobalDialogue.AudioObject = null;
 GlobalInterface.MainTextDialogy = null;
 GlobalInterface.DialogyAcitve = false;
 GlobalInterface.TextActive = null;
 GlobalInterface.CenterActive = 0;
 GlobalInterface.PlayerSpeak = null;
 GlobalInterface.InterfaceInventary = false;
 GlobalInterface.CameraViewInt = 0;
 GlobalInterface.HandKeepMouse = 0;
 GlobalInterface.CameraViewField = 0;
 GlobalInterface.Dead = false;
 GlobalPlayer.TargetMob = 0;
 GlobalPlayer.TargetActive = false;
 GlobalPlayer.Action = 0;
 GlobalPlayer.ActionTarget = null;
 GlobalPlayer.ActionTargetNum = 0;
 // Releases the movement and targeting freeze that ActionDialogue sets and EndDialogue normally
 // clears.
 GlobalPlayer.PlayerStopMove = false;
 GlobalPlayer.PlayerStopTarget = false;
 GlobalPlayer.PlayerStopReturnAction = false;
 GlobalPlayer.NearMobs = new GameObject[50];
 // A fresh empty array of eight, matching the eight slots GlobalInventary's Save and Load walk by
 // index.
 GlobalInventary.ItemsPlayer = new GameObject[8];
 UnityStandardAssets.Characters.FirstPerson.GlobalInterfaceC.PlayerAnim = false;
 UnityStandardAssets.Characters.FirstPerson.GlobalInterfaceC.PlayerRunTimeAnim = false;
 UnityStandardAssets.Characters.FirstPerson.GlobalInterfaceC.PlayerStopMove = false;
 UnityStandardAssets.Characters.FirstPerson.GlobalInterfaceC.PlayerStopEyes = false;
 UnityStandardAssets.Characters.FirstPerson.GlobalInterfaceC.DontMoveAfterAnimation = false;
 UnityStandardAssets.Characters.FirstPerson.GlobalInterfaceC.Noclip = false;
 UnityStandardAssets.Characters.FirstPerson.GlobalInterfaceC.Morg = false;
 UnityStandardAssets.Characters.FirstPerson.GlobalInterfaceC.PlayerPointerEyeStop = Vector3.zero;
 UnityStandardAssets.Characters.FirstPerson.GlobalInterfaceC.PlayerPositionAnim = Vector3.zero;
 UnityStandardAssets.Characters.FirstPerson.GlobalInterfaceC.OtherAnimation = null;
 UnityStandardAssets.Characters.FirstPerson.GlobalInterfaceC.OtherAnimationHands = null;
 UnityStandardAssets.Characters.FirstPerson.GlobalInterfaceC.KeepsItem = null;
 UnityStandardAssets.Characters.FirstPerson.GlobalInterfaceC.SpeedWalkKeep = 0;
}
}
