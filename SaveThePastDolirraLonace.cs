/*
 * Saves and restores progress through a quest as one XML file. The file holds a single Progress
 * element whose x attribute is a stage from 1 to 5. Awake creates an empty Quest file if there is
 * none, reads the stored stage, puts Dolirra and Lonace at fixed poses with that stage's animator
 * controllers, and fires the stage's Load event. SaveSlot is the write side: it maps x from 0 to 4
 * onto stored stages 1 to 5, fires the matching Save event, overwrites the file and then spawns
 * SaveObject.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.AI;
using UnityEngine.Events;
using UnityEngine.SceneManagement;
using UnityEngine.Rendering;
using System.Runtime.CompilerServices;
using System.Xml;
using System.IO;
using Random = UnityEngine.Random;
using RootMotion;
using RootMotion.FinalIK;

[Serializable]
public class SaveThePastDolirraLonace : MonoBehaviour
{
    public GameObject SaveObject;
    public GameObject Dolirra;
    public GameObject Lonace;
    /// <summary>
    /// Each stage has a pair of events. Awake fires the Load event when the file holds that stage,
    /// and SaveSlot fires the Save event when it writes that stage.
    /// </summary>
    [Header("Events")]
    public UnityEvent LoadTree;
    public UnityEvent SaveTree;
    [Space(5)]
    public UnityEvent LoadFlower;
    public UnityEvent SaveFlower;
    /// <summary>
    /// These controllers go onto the characters when stage 2 is loaded. The pair declared under
    /// stage 3 is used the same way.
    /// </summary>
    public RuntimeAnimatorController LonaceAnimator2;
    public RuntimeAnimatorController DolirraAnimator2;
    [Space(5)]
    public UnityEvent LoadRive;
    public UnityEvent SaveRive;
    public RuntimeAnimatorController LonaceAnimator3;
    public RuntimeAnimatorController DolirraAnimator3;
    [Space(5)]
    public UnityEvent LoadEnd;
    public UnityEvent SaveEnd;
    [Space(5)]
    public UnityEvent LoadComplete;
    public UnityEvent SaveComplete;
    public virtual void Awake() {
        // On a first run an empty Quest root is written. The Progress lookup below then finds
        // nothing, and no stage is restored.
        if (!File.Exists("Data/Save/ThePastDolirraLonace.sav")) {
            StreamWriter sW = new StreamWriter("Data/Save/ThePastDolirraLonace.sav");
            sW.Write("<Quest></Quest>");
            sW.Close();
        }
        XmlDocument xmlDoc = new XmlDocument();
        xmlDoc.XmlResolver = null;
        xmlDoc.Load("Data/Save/ThePastDolirraLonace.sav");
        // With no Progress element, SelectNodes returns an empty list and indexing it with 0 gives
        // null, so the whole restore is skipped.
        if (xmlDoc.SelectNodes("/Quest/Progress")[0] != null) {
            // The agents are switched off while the transforms are written directly and switched
            // on again after the stage 3 block. An x outside 1 to 5 matches no branch, so only
            // this off-and-on toggle happens.
            Dolirra.GetComponent<NavMeshAgent>().enabled = false;
            Lonace.GetComponent<NavMeshAgent>().enabled = false;
            // Stage 1 keeps the default controllers and only restarts named idle states from their
            // first frame.
            if ((xmlDoc.SelectNodes("/Quest/Progress"))[0].Attributes["x"].Value == "1") {
                Dolirra.GetComponent<Animator>().Play("Idle", -1, 0);
                Vector3 dolirraAngles = Dolirra.transform.eulerAngles;
                dolirraAngles.y = 215.5f;
                Dolirra.transform.eulerAngles = dolirraAngles;
                Dolirra.transform.position = new Vector3(49.21f, 18.21414f, 13.97f);
                Lonace.GetComponent<Animator>().Play("Lonace Idle Tree", -1, 0);
                Vector3 lonaceAngles = Lonace.transform.eulerAngles;
                lonaceAngles.y = 47.377f;
                Lonace.transform.eulerAngles = lonaceAngles;
                Lonace.transform.position = new Vector3(47.142f, 18.21414f, 13.017f);
                LoadTree.Invoke();
            }
            // Stages 2 and 3 put stage-specific controllers on the characters at the same time as
            // placing them. Stage 3 also starts a named idle state on Lonace.
            if ((xmlDoc.SelectNodes("/Quest/Progress"))[0].Attributes["x"].Value == "2") {
                Vector3 dolirraAngles = Dolirra.transform.eulerAngles;
                dolirraAngles.y = -79.591f;
                Dolirra.transform.eulerAngles = dolirraAngles;
                Dolirra.transform.position = new Vector3(47.987f, 18.20925f, 42.86f);
                Dolirra.GetComponent<Animator>().runtimeAnimatorController = DolirraAnimator2;
                Vector3 lonaceAngles = Lonace.transform.eulerAngles;
                lonaceAngles.y = 240.924f;
                Lonace.transform.eulerAngles = lonaceAngles;
                Lonace.transform.position = new Vector3(47.535f, 18.20179f, 45.031f);
                Lonace.GetComponent<Animator>().runtimeAnimatorController = LonaceAnimator2;
                LoadFlower.Invoke();
            }
            if ((xmlDoc.SelectNodes("/Quest/Progress"))[0].Attributes["x"].Value == "3") {
                Vector3 dolirraAngles = Dolirra.transform.eulerAngles;
                dolirraAngles.y = 91.13801f;
                Dolirra.transform.eulerAngles = dolirraAngles;
                Dolirra.transform.position = new Vector3(0.866f, 18.21f, 39.281f);
                Dolirra.GetComponent<Animator>().runtimeAnimatorController = DolirraAnimator3;
                Vector3 lonaceAngles = Lonace.transform.eulerAngles;
                lonaceAngles.y = 137.97f;
                Lonace.transform.eulerAngles = lonaceAngles;
                Lonace.transform.position = new Vector3(2.14f, 18.20179f, 42.07f);
                Lonace.GetComponent<Animator>().runtimeAnimatorController = LonaceAnimator3;
                Lonace.GetComponent<Animator>().Play("Lonace Idle With Pam", -1, 0);
                LoadRive.Invoke();
            }
            Dolirra.GetComponent<NavMeshAgent>().enabled = true;
            Lonace.GetComponent<NavMeshAgent>().enabled = true;
            // In stages 4 and 5 both characters are destroyed instead of placed, and only the
            // event that fires differs.
            if ((xmlDoc.SelectNodes("/Quest/Progress"))[0].Attributes["x"].Value == "4") {
                Destroy(Dolirra);
                Destroy(Lonace);
                LoadEnd.Invoke();
            }
            if ((xmlDoc.SelectNodes("/Quest/Progress"))[0].Attributes["x"].Value == "5") {
                Destroy(Dolirra);
                Destroy(Lonace);
                LoadComplete.Invoke();
            }
        }
    }
    /// <summary>
    /// Builds a new document instead of editing the loaded one, so the file ends up holding only
    /// the new stage. An x outside 0 to 4 fires no event and writes an attribute with no stage
    /// number, which Awake then matches to no stage.
    /// </summary>
    public virtual void SaveSlot(int x) {
        XmlDocument xmlDoc = new XmlDocument();
        XmlNode Root = null;
        XmlAttribute p_x_ = null;
        XmlNode Progress = null;
        Root = xmlDoc.CreateElement("Quest");
        Progress = xmlDoc.CreateElement("Progress");
        p_x_ = xmlDoc.CreateAttribute("x");
        if (x == 0) {
            p_x_.Value = "1";
            SaveTree.Invoke();
        }
        if (x == 1) {
            p_x_.Value = "2";
            SaveFlower.Invoke();
        }
        if (x == 2) {
            p_x_.Value = "3";
            SaveRive.Invoke();
        }
        if (x == 3) {
            p_x_.Value = "4";
            SaveEnd.Invoke();
        }
        if (x == 4) {
            p_x_.Value = "5";
            SaveComplete.Invoke();
        }
        Progress.Attributes.Append(p_x_);
        Root.AppendChild(Progress);
        xmlDoc.AppendChild(Root);
        // The file is overwritten, and SaveObject is spawned only after the write has finished.
        xmlDoc.Save("Data/Save/ThePastDolirraLonace.sav");
        Instantiate(SaveObject);
    }
    public virtual void Main() {
    }
}
