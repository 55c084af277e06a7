using UnityEngine;

public class GlobalNull : MonoBehaviour
{
 public void ResetNull()
 {
 FullResetGlobal();
 }

 /// <summary>
 /// Has no body, so ResetNull changes nothing.
 /// </summary>
 public static void FullResetGlobal()
{
}
}
