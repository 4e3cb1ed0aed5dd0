/*
 * Drives a loading screen that waits for two load events, one from GBNHZinit and one from
 * LANRIDORCloud. OnEnable shows the panel and subscribes, and OnDisable unsubscribes. Each
 * callback appends a status line to charText. The cloud callback also reads a "characters" sheet
 * into CharInfo rows and prints them. The panel hides as soon as the first callback arrives, or
 * after the cloud load if the first one already came.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class TestAds : MonoBehaviour
{
    [SerializeField] GameObject loadingPanel;
    [SerializeField] Text charText;
    [SerializeField] string bookId;

    bool adsLoaded;
    bool balanceLoaded;

    void Start()
    {

        // Start runs after the first OnEnable, so this replaces any text already written.
        charText.text = "Загрузка данных..\n";

      
    }

    void OnEnable()
    {
        loadingPanel.SetActive(true);
        GBNHZinit.AddOnLoadListener(OnAdsLoad);
        LANRIDORCloud.AddOnLoadListener(OnLoad);


    }

    void OnDisable()
    {
        GBNHZinit.RemoveOnLoadListener(OnAdsLoad);
        LANRIDORCloud.RemoveOnLoadListener(OnLoad);

    }

    void OnAdsLoad(bool ok)
    {
        charText.text += ok ? "Загружены данные по Crosspromo и Youtube\n" : "Не загружены данные по Crosspromo и Youtube\n";
        adsLoaded = true;
        // Hides the panel whether or not the cloud load has finished.
        loadingPanel.SetActive(false);
    }

    void OnLoad(string id, bool succsess)
    {
        // Ignores load events for other book ids.
        if (id == bookId)
        {
            CharInfo[] newChars = LANRIDORCloud.ReadSheet<CharInfo>(bookId, "characters");
            if (newChars != null)
            {
                charText.text += succsess ? "Облако доступно\nЗагружены данные из <b>облака</b>\n" : "<color=red>Облако недоступно</color>\nЗагружены данные из <b>файла</b>\n";
                for (int i = 0; i < newChars.Length; i++)
                {
                    charText.text += i + " - " + newChars[i].name + " (" + newChars[i].age + ") " + "<color=red>" + newChars[i].health + "</color>\n";
                }
            }
            else
            {
                charText.text += succsess ? "Облако доступно\nДанных нет\n" : "<color=red>Облако недоступно</color>\nДанных в файле нет\n";

            }

            balanceLoaded = true;

            // The panel only closes here if OnAdsLoad has already run.
            if (adsLoaded) { loadingPanel.SetActive(false); }

        }




    }

    public void Restart()
    {
        loadingPanel.SetActive(true);
        SceneManager.LoadScene(0);
    }

    public void Reward()
    {
        charText.text = "Reward\n";
    }

    [System.Serializable]
    public class CharInfo
    {
        public string name;
        public int age;
        public float health;
    }
}
