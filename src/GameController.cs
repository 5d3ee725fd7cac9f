/*
 * Runs a farming level around a tractor's trigger collider, with the level read from PlayerPrefs
 * under Level Number. Awake finds the game manager and hides the seed, water and spray effects;
 * Start sizes two progress sliders from the counts of field counters and wheat. Entering a Field
 * shows a permission toggle; while it is on, each FieldCounter entered is destroyed and advances
 * the farming slider, and each Wheat does the same for the wheat slider, until a trigger at the
 * maximum sends MissionCompleted. On level 1 the toggle also sets IsTractorOnField, which makes
 * Update leave texture copies while moving.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class GameController : MonoBehaviour {

    public GameObject[] Birds;
    public GameObject[] FieldsCounterArea;
    public GameObject[] WheatCrop;
    public Slider FarmingAreaMeasure;
    public Slider WheatCuttingAreaMeasure;
    public Toggle UserPermissionForCultivationToggle;
    public gameManager GameMAnager;
    public bool IsTractorOnField;
    public bool IsPainting;
    public RCCDashboardInputs RCCINPUTS;
    public GameObject back;
    public GameObject backTexture;
    public GameObject seeds;
    public GameObject Water;
    public GameObject Spray;
    public bool IsSeeding = false;


    void Awake()
    {
        GameMAnager= GameObject.FindWithTag("GameManager").GetComponent<gameManager>();
        Debug.Log("Wheat==" + GameObject.FindGameObjectsWithTag("Wheat").Length);
        
        Debug.Log("LevelNum=="+PlayerPrefs.GetInt("Level Number"));
        
        
        // FindWithTag finds only active objects, so each effect is looked up before it is hidden;
        // if none is tagged, the Inspector value stays.
        if (GameObject.FindWithTag("Seeds")){
            seeds = GameObject.FindWithTag("Seeds");
            seeds.SetActive(false);
        }
        if (GameObject.FindWithTag("Water"))
        {
            Water = GameObject.FindWithTag("Water");
            Water.SetActive(false);
        }
        if (GameObject.FindWithTag("Spray"))
        {
            Spray = GameObject.FindWithTag("Spray");
            Spray.SetActive(false);
        }
    }
    void Start()
    {
        // The maximum is one less than the count so the last object completes the mission: with 10
        // counters and a slider starting at 0, nine raise it to 9 and the tenth finds value equal
        // to maxValue and sends MissionCompleted.
        FarmingAreaMeasure.maxValue = FieldsCounterArea.Length-1;
        WheatCuttingAreaMeasure.maxValue = GameObject.FindGameObjectsWithTag("Wheat").Length-1;
        UserPermissionForCultivationToggle.gameObject.SetActive(false);
    }


    void Update()
    {
        // This runs every frame, so above 1 KMH on the field a new backTexture instance appears at
        // back's position and rotation each frame; none are destroyed here.
        if(RCCINPUTS.KMH>1 && IsTractorOnField)
        {
            Debug.Log("Cultivating");
            Instantiate(backTexture, back.transform.position, back.transform.rotation);
            
        }
    }
    void OnTriggerEnter(Collider col)
    {
        if (col.tag == "Birds")
        {
        
            // Every element of Birds needs both an Animation and a WayPoints component, or
            // GetComponent returns null and the call throws.
            foreach (GameObject Bird in Birds)
            {
                Bird.GetComponent<Animation>().CrossFade("fly");
                Bird.GetComponent<WayPoints>().enabled = true;
            }
            print("birdssss");
        }
        // The four level blocks differ only in which effect they show; a counter entered while the
        // toggle is off is neither counted nor destroyed.
        if(PlayerPrefs.GetInt("Level Number")==1)
        {
        
            if (col.tag == "FieldCounter" && UserPermissionForCultivationToggle.isOn)
            {
          
                if (FarmingAreaMeasure.value < FarmingAreaMeasure.maxValue)
                {
                
                    FarmingAreaMeasure.value += 1.0f;
               
                    Destroy(col.gameObject);
                }
                else if(FarmingAreaMeasure.value == FarmingAreaMeasure.maxValue)
                {
                   
                    Destroy(col.gameObject);
                    // SendMessage calls MissionCompleted on each script of the game manager's
                    // object.
                    GameMAnager.SendMessage("MissionCompleted");
                }
            }
        }
        if (PlayerPrefs.GetInt("Level Number") == 2 )
        {
            
            if (col.tag == "FieldCounter" && UserPermissionForCultivationToggle.isOn)
            {
               
                if (FarmingAreaMeasure.value < FarmingAreaMeasure.maxValue)
                {
                   
                    FarmingAreaMeasure.value += 1.0f;
                    // Seeds, water and spray show per level 2, 3 and 4 when an area is counted;
                    // the exit handler hides them again.
                    seeds.SetActive(true);
                    Destroy(col.gameObject);
                }
                else if (FarmingAreaMeasure.value == FarmingAreaMeasure.maxValue)
                {
                    
                    Destroy(col.gameObject);
                    GameMAnager.SendMessage("MissionCompleted");
                }
                
            }
           
        }
        if(PlayerPrefs.GetInt("Level Number") == 3)
        {
            if(col.tag == "FieldCounter" && UserPermissionForCultivationToggle.isOn)
            {
                if(FarmingAreaMeasure.value < FarmingAreaMeasure.maxValue)
                {
                    FarmingAreaMeasure.value += 1.0f;
                    Water.SetActive(true);
                    Destroy(col.gameObject);
                }
                else if (FarmingAreaMeasure.value == FarmingAreaMeasure.maxValue)
                {
                    Destroy(col.gameObject);
                    GameMAnager.SendMessage("MissionCompleted");
                }
            }
        }
        if (PlayerPrefs.GetInt("Level Number") == 4)
        {
            if (col.tag == "FieldCounter" && UserPermissionForCultivationToggle.isOn)
            {
                if (FarmingAreaMeasure.value < FarmingAreaMeasure.maxValue)
                {
                    FarmingAreaMeasure.value += 1.0f;
                    Spray.SetActive(true);
                    Destroy(col.gameObject);
                }
                else if (FarmingAreaMeasure.value == FarmingAreaMeasure.maxValue)
                {
                    Destroy(col.gameObject);
                    GameMAnager.SendMessage("MissionCompleted");
                }
            }
        }



        if (col.tag == "Field")
        {
            UserPermissionForCultivationToggle.gameObject.SetActive(true);
        }
        // Wheat is counted on every level and does not need the permission toggle.
        if (col.tag == "Wheat")
        {
            
            if (WheatCuttingAreaMeasure.value < WheatCuttingAreaMeasure.maxValue)
            {
                
                WheatCuttingAreaMeasure.value += 1.0f;

                Destroy(col.gameObject);
            }
            else if(WheatCuttingAreaMeasure.value == WheatCuttingAreaMeasure.maxValue)
            {
                Destroy(col.gameObject);
                GameMAnager.SendMessage("MissionCompleted");
            }
           
        }
        
    }
    void OnTriggerExit(Collider col)
    {
        if(col.tag == "Field")
        {
            IsTractorOnField = false;
            // Turning the toggle off on leaving the field stops counting until the player enables
            // it again after the next entry.
            UserPermissionForCultivationToggle.isOn = false;
        }
        // These run on leaving any trigger, not only counters, and hide the effect shown when a
        // counter was entered.
        if(PlayerPrefs.GetInt("Level Number") == 2)
        {
            seeds.SetActive(false);
        }
        if (PlayerPrefs.GetInt("Level Number") == 3)
        {
            Water.SetActive(false);
        }
        if (PlayerPrefs.GetInt("Level Number") == 4)
        {
            Spray.SetActive(false);
        }
        
    }
    public void TogglePermission()
    {       
        // Only level 1 links the toggle to IsTractorOnField; on other levels this method leaves
        // the flag unchanged.
        if (UserPermissionForCultivationToggle.isOn)
        {
            if(PlayerPrefs.GetInt("Level Number")==1)
            {
                IsTractorOnField = true;
            }
        }
        else
        {
            if (PlayerPrefs.GetInt("Level Number") == 1)
            { 
                IsTractorOnField = false;
            }
        }
    }
}
