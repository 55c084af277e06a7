/*
 * Replaces the exact text "[NAME]" with a fixed string and returns all other text unchanged.
 */
using UnityEngine;
public class DialogueReTextAdds : MonoBehaviour {

public static string ReTextAdd(string txt)
{
 if(txt == "[NAME]")txt = "ВАШЕ ИМЯ";

return txt;
}

}
