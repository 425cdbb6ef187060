using UnityEngine;


/// <summary>
/// A quad of the GUI, drawn by its layer's GUIQuadMgr; its position is the quad's centre.
/// </summary>
public class GUIQuadObj : MonoBehaviour
{
    public float width;
    public float height;
    public GUIManager.Layers layer;
    public Vector2 lowerLeftUV;
    public Vector2 uvDimensions = new Vector2(1, 1);
    public Color color = Color.white;
    public bool bIsHidden;

    private GUISprite sprite;
    private GUIQuadMgr ptrQuadMgr;
    private Vector3 lastPosition;

    public GUISprite Sprite
    {
        get
        {
            if (sprite == null)
            {
                ptrQuadMgr = FindObjectOfType<GUIManager>().GetQuadMgr(layer);
                sprite = ptrQuadMgr.AddSprite(gameObject, width, height, lowerLeftUV, uvDimensions);
                sprite.color = color;
                lastPosition = transform.position;
                if (bIsHidden)
                    ptrQuadMgr.HideSprite(sprite);
            }
            return sprite;
        }
    }

    void Start()
    {
        sprite = Sprite;
    }

    public void Hide(bool bHide)
    {
        GUISprite s = Sprite;
        bIsHidden = bHide;
        if (bHide)
            ptrQuadMgr.HideSprite(s);
        else
            ptrQuadMgr.ShowSprite(s);
    }

    void LateUpdate()
    {
        if (transform.position != lastPosition)
        {
            lastPosition = transform.position;
            Sprite.Transform();
        }
    }
}
