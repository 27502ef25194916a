/*
 * Holds shared game state in one instance reached through the static Instance: the player's
 * left/right answer, a flag per collectible item and a crayon tally. Pickup scripts call its
 * setters and AddCrayon, which record the value and update that item's UI panel, while dialogue
 * code reads leftAnswer and hasPicture. Each item panel needs at least two children, because
 * giving an item up turns child 0 on and child 1 off.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class GameManager : MonoBehaviour
{
    public int peopleHelped = 0;
    public bool leftAnswer;

    public bool hasSofa = false;
    public bool hasFish = false;
    public bool hasCat = false;
    public bool hasPhone = false;
    public bool hasPicture = false;
    public bool hasPan = false;
    public int crayonCount = 0;
    public bool hasColoredCrayons = false;

    public GameObject SofaPanel;
    public GameObject FishPanel;
    public GameObject CatPanel;
    public GameObject PhonePanel;
    public GameObject PicturePanel;
    public GameObject PanPanel;
    public GameObject CrayonPanel;

    public Text crayonText;

    public static GameManager Instance;
    /// <summary>
    /// A later GameManager destroys its own object, so the first one keeps its values, and
    /// DontDestroyOnLoad keeps that object across scene loads.
    /// </summary>
    private void Awake()
    {
        if (Instance == null)
        {
            Instance = this;
        }
        else
        {
            Destroy(gameObject);
        }
        DontDestroyOnLoad(gameObject);
    }

    void Update()
    {
        
    }



    public void SetLeftAnswer(bool value)
    {
        leftAnswer = value;
    }

    /// <summary>
    /// True just reveals the panel, while false swaps its first two children without changing the
    /// panel's own active state. The other SetHas methods repeat this pattern for their own panels.
    /// </summary>
    public void SetHasSofa(bool value)
    {
        hasSofa = value;

        if (value)
        {
            SofaPanel.SetActive(true);
        }
        else
        {
            SofaPanel.transform.GetChild(0).gameObject.SetActive(true);
            SofaPanel.transform.GetChild(1).gameObject.SetActive(false);
        }
    }

    /// <summary>
    /// Shows the panel and counts up by one, so after the third pickup the label reads 3/5.
    /// </summary>
    public void AddCrayon()
    {
        CrayonPanel.SetActive(true);
        crayonCount++;
        crayonText.text = crayonCount + "/5";
    }

    /// <summary>
    /// Resets the tally to 0, marks the crayons as coloured and swaps the panel's children the way
    /// a given-up item does; crayonText is not rewritten here.
    /// </summary>
    public void RepairCrayons()
    {
        crayonCount = 0;
        CrayonPanel.transform.GetChild(0).gameObject.SetActive(true);
        CrayonPanel.transform.GetChild(1).gameObject.SetActive(false);
        hasColoredCrayons = true;
    }

    public void SetHasPicture(bool value)
    {
        hasPicture = value;

        if (value)
        {
            PicturePanel.SetActive(true);
        }
        else
        {
            PicturePanel.transform.GetChild(0).gameObject.SetActive(true);
            PicturePanel.transform.GetChild(1).gameObject.SetActive(false);
        }
    }
    public void SetHasPan(bool value)
    {
        hasPan = value;

        if (value)
        {
            PanPanel.SetActive(true);
        }
        else
        {
            PanPanel.transform.GetChild(0).gameObject.SetActive(true);
            PanPanel.transform.GetChild(1).gameObject.SetActive(false);
        }
    }

    public void SetHasCat(bool value)
    {
        hasCat = value;

        if (value)
        {
            CatPanel.SetActive(true);
        }
        else
        {
            CatPanel.transform.GetChild(0).gameObject.SetActive(true);
            CatPanel.transform.GetChild(1).gameObject.SetActive(false);
        }
    }

    public void SetHasPhone(bool value)
    {
        hasPhone = value;

        if (value)
        {
            PhonePanel.SetActive(true);
        }
        else
        {
            PhonePanel.transform.GetChild(0).gameObject.SetActive(true);
            PhonePanel.transform.GetChild(1).gameObject.SetActive(false);
        }
    }

    public void SetHasFish(bool value)
    {
        hasFish = value;

        if (value)
        {
            FishPanel.SetActive(true);
        }
        else
        {
            FishPanel.transform.GetChild(0).gameObject.SetActive(true);
            FishPanel.transform.GetChild(1).gameObject.SetActive(false);
        }
    }
}
