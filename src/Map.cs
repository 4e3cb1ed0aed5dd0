/*
 * Runs a scrolling minimap. Each frame it shifts the background panel so the player's mapped point
 * sits at the panel's anchor, and turns the player mark to match the player's heading. It then
 * places every registered object's marker with the same linear world-to-map formula, and pulls
 * markers that are too far away onto a radar circle. AddNew and Remove keep the marker list, and
 * Start needs GControler.Instance to exist.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
public class Map : MonoBehaviour
{
    private static Map _instance;
    public static Map Instance
    {
        get
        {
            if(_instance == null)
            {
                // The lookup result is cached, but while no Map is in the scene it stays null and
                // the search repeats on each access.
                _instance = FindObjectOfType<Map>();
            }
            return _instance;
        }
    }
    //====================================================================================
    [System.Serializable]
    public class ObjectOnTheMap
    {
        public GameObject MapGO;
        public RectTransform MapTr;
        public GameObject WorldGO;
        public Transform WorldTr;
    }
    //Scale fot World->Map
    public float Kx, Ky, Dx, Dy;
    public float RadarSqrRadius;
    public float CircleRadarRadius;
    // Our Player
    public Transform Player;
    public RectTransform PlayersMark;
    //Ui Map
    public RectTransform BackGround;
    [Header("Prefab")]
    public GameObject objOnMap;
    [Header("Objects")]
    public List<ObjectOnTheMap> objectsOnTheMap;

    private ObjectOnTheMap objectOnTheMap;
    /// <summary>
    /// Makes a marker from objOnMap under BackGround, so the prefab needs a RectTransform and an
    /// Image. Its position is left to Update.
    /// </summary>
    public void AddNew(GameObject _worldGO, Sprite _sprite)
    {
        var t = new ObjectOnTheMap();
        t.WorldGO = _worldGO;
        t.WorldTr = _worldGO.transform;

        t.MapGO = Instantiate(objOnMap);
        t.MapTr = t.MapGO.GetComponent<RectTransform>();
        t.MapGO.GetComponent<Image>().sprite = _sprite;
        t.MapTr.SetParent(BackGround.transform);
        objectsOnTheMap.Add(t);
    }
    public void Remove(GameObject _worldGO)
    {
        // Only the first entry whose WorldGO matches is removed, and pushing i past Count ends the
        // loop. It destroys the marker, not the world object. The counter is the class field i,
        // which Update also uses.
        for (i = 0; i < objectsOnTheMap.Count; i++)
        {
            if(objectsOnTheMap[i].WorldGO == _worldGO)
            {
                Destroy(objectsOnTheMap[i].MapGO);
                objectsOnTheMap.RemoveAt(i);
                i = objectsOnTheMap.Count + 10;
            }
        }
    }
    void Start()
    {
        // Player is taken once from the truck chosen by GControler's idTruck.
        Player = GControler.Instance.truckChanger[GControler.Instance.idTruck].GetComponent<Transform>();
    }

    // Update is called once per frame
    private int i;
    void Update()
    {
        // Negates the player's map point, where map x = world x * Kx + Dx and map y = world z * Ky
        // + Dy.
        BackGround.anchoredPosition = new Vector2(Player.position.x * (-Kx) - Dx, Player.position.z * (-Ky) - Dy);
        PlayersMark.transform.eulerAngles = new Vector3(0, 0, -Player.eulerAngles.y);
        for (i = 0; i < objectsOnTheMap.Count; i++)
        {
            objectOnTheMap = objectsOnTheMap[i];
            objectOnTheMap.MapTr.anchoredPosition = new Vector2(objectOnTheMap.WorldTr.position.x * Kx + Dx, objectOnTheMap.WorldTr.position.z * Ky + Dy);
            
            // The sum is the marker's offset from the player on the map. Example: offset (30, 40)
            // gives 2500; with RadarSqrRadius 1600 and CircleRadarRadius 40 the marker moves to
            // offset (24, 32).
            if ((BackGround.anchoredPosition + objectOnTheMap.MapTr.anchoredPosition).sqrMagnitude > RadarSqrRadius)
            {
                objectOnTheMap.MapTr.anchoredPosition = -BackGround.anchoredPosition + CircleRadarRadius * (BackGround.anchoredPosition + objectOnTheMap.MapTr.anchoredPosition).normalized;
            }
        }
    }
}
