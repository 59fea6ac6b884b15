using UnityEngine;
/// <summary>
/// Loading overlay that shows a texture while scene 1 loads.
/// </summary>
[System.Serializable]
public class loadinglevle : MonoBehaviour
{
    public static loadinglevle instance;
    public Texture2D texture;
    
    public virtual void Start()
    {
    }
    
    public virtual void Update()
    {
        // The overlay stays up until the level that Load asked for has loaded.
        if (!Application.isLoadingLevel)
        {
            instance.GetComponent<GUITexture>().enabled = false;
        }
    }
    
    public virtual void FixedUpdate()
    {
    }
    
    public virtual void Awake()
    {
        // instance is shared by every overlay, so a second one finds the first and removes itself.
        if (instance)
        {
            Destroy(gameObject);
        }
        else
        {
            instance = this;
            ((GUITexture)gameObject.AddComponent(typeof(GUITexture))).enabled = false;
            guiTexture.texture = texture;
            // GUITexture positions are in viewport units, so this puts the overlay near the
            // bottom-left.
            transform.position = new Vector3(0.2f, 0.06f, 0);
            // Keeps the overlay alive across scene loads.
            DontDestroyOnLoad(this);
        }
    }
    
    public virtual void Load()
    {
        if (NoInstance())
        {
            instance.guiTexture.enabled = true;
            Application.LoadLevel(1);
        }
    }
    
    public virtual loadinglevle NoInstance()
    {
        // If the log fires, the null return makes Load do nothing.
        if (!instance)
        {
            Debug.LogError("Loading Screen is not existing in scene.");
        }
        return instance;
    }
}
