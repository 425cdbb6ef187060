using System.Collections;
using UnityEngine;


/// <summary>
/// Unity serializes the public fields below, so their Inspector values override any defaults set in
/// code.
/// </summary>
public class GUIQuadMgr : MonoBehaviour
{
    // signals that warrants a mesh commit to the graphics card.
    protected bool vertsChanged;
    protected bool uvsChanged;
    protected bool colorsChanged;
    protected bool trisChanged;
    protected bool meshChanged;
    protected bool updateBounds;

    protected GUISprite[] sprites;
    /// <summary>
    /// ArrayList is untyped, so elements come back as object and must be cast back to their stored
    /// type.
    /// </summary>
    protected ArrayList availableBlocks;
    protected ArrayList activeBlocks;
    protected float boundUpdateInterval;

	protected MeshFilter meshFilter;
	protected MeshRenderer meshRenderer;
	protected Mesh mesh;

    protected int[] triIndices;
    protected Vector3[] vertices;
    protected Vector2[] UVs;
    protected Color[] colors;

    /// <summary>
    /// Unity serializes enums as integers, so reordering or renumbering members changes what saved
    /// Inspector values mean.
    /// </summary>
    public enum SPRITE_PLANE
    {
        XY = 0,   // create sprites in the Up axis, default
        XZ = 1,   // create sprites in the Right axis
        YZ = 2    // create sprites in the Forward axis
    };
    /// <summary>
    /// Unity treats clockwise-wound triangles as front faces, so this choice decides which side a
    /// back-culling material shows.
    /// </summary>
    public enum WINDING_ORDER
    {
        CCW = 0,   // CounterClockWise
        CW = 1     // ClockWise
    };

    public GUIManager.Layers LayerNumber;

    public Material material;

    // create a array of sprites at this size
    public int allocBlockSize;

    // plane to create sprite quads in...  XY, XZ, or YZ
    public GUIQuadMgr.SPRITE_PLANE plane;

    // specify winding order to accommodate material with cullmode...
    public GUIQuadMgr.WINDING_ORDER winding;

    // If true, bounds will get recomputed at the end of each frame
    public bool autoUpdateBounds;

    // If true, pixel is not collidable unless it is transparent.
    public bool PixelPerfectCollision;

    // Initialize flag
    private bool bIsInitialized;

    // GUICamera in GUI Layer
    private Camera GUICamera;


    /// <summary>
    /// This is write-only: it assigns the camera but offers no way to read it back.
    /// </summary>
    public Camera SetGUICamera { set { GUICamera = value; }}

	/// <summary>
    /// Initialize quad manager.
    /// </summary>
    public void InitQuadMgr()
	{
        meshFilter = GetComponent<MeshFilter>();
        meshRenderer = GetComponent<MeshRenderer>();
        mesh = meshFilter.mesh;
        InitArrays();
        bIsInitialized = true;
	}

    /// <summary>
    /// Initialize arrays by creating the max amount of sprites specified.
    /// </summary>
    protected void InitArrays()
    {
        sprites = new GUISprite[allocBlockSize];
        vertices = new Vector3[allocBlockSize * 4];
        UVs = new Vector2[allocBlockSize * 4];
        colors = new Color[allocBlockSize * 4];
        triIndices = new int[allocBlockSize * 6];
        availableBlocks = new ArrayList();
        activeBlocks = new ArrayList();

        for (int i = 0; i < allocBlockSize; ++i)
        {
            GUISprite s = new GUISprite();
            s.index = i;
            s.manager = this;
            s.mv1 = s.uv1 = s.cv1 = i * 4;
            s.mv2 = s.uv2 = s.cv2 = i * 4 + 1;
            s.mv3 = s.uv3 = s.cv3 = i * 4 + 2;
            s.mv4 = s.uv4 = s.cv4 = i * 4 + 3;
            s.tv1 = i * 6;
            s.tv2 = i * 6 + 1;
            s.tv3 = i * 6 + 2;
            s.tv4 = i * 6 + 3;
            s.tv5 = i * 6 + 4;
            s.tv6 = i * 6 + 5;
            sprites[i] = s;
            availableBlocks.Add(s);
        }
        RebuildTris(0, allocBlockSize);
        vertsChanged = uvsChanged = colorsChanged = true;
    }

    /// <summary>
    /// Rebuild the necessary triangles in the mesh to fit the blocks layout.
    /// </summary>
	protected void RebuildTris(int StartIdx, int EndIdx)
    {
        for (int i = StartIdx; i < EndIdx; ++i)
        {
            GUISprite s = sprites[i];
            // Corners run top-left, bottom-left, bottom-right, top-right.
            int[] order = winding == WINDING_ORDER.CCW
                ? new int[] { s.mv1, s.mv2, s.mv4, s.mv4, s.mv2, s.mv3 }
                : new int[] { s.mv1, s.mv4, s.mv2, s.mv4, s.mv3, s.mv2 };
            order.CopyTo(triIndices, s.tv1);
        }
        trisChanged = true;
    }

    /// <summary>
    /// Takes a free block for the client and draws it at the client's position.
    /// </summary>
    public GUISprite AddSprite(GameObject client, float width, float height, Vector2 lowerLeftUV, Vector2 UVDimensions)
    {
        GUISprite sprite = (GUISprite)availableBlocks[0];
        availableBlocks.RemoveAt(0);
        sprite.client = client;
        sprite.clientTransform = client.transform;
        sprite.lowerLeftUV = lowerLeftUV;
        sprite.uvDimensions = UVDimensions;
        sprite.color = Color.white;
        sprite.Resize(width, height);
        AddToActiveList(sprite);
        return sprite;
    }

    /// <summary>
    /// The client of the topmost visible sprite under a screen point, or null.
    /// </summary>
    public GameObject HitTest(Vector2 point)
    {
        for (int i = activeBlocks.Count - 1; i >= 0; --i)
        {
            GUISprite s = (GUISprite)activeBlocks[i];
            Vector3 a = GUICamera.WorldToScreenPoint(vertices[s.mv1]);
            Vector3 b = GUICamera.WorldToScreenPoint(vertices[s.mv3]);
            if (point.x >= Mathf.Min(a.x, b.x) && point.x < Mathf.Max(a.x, b.x) &&
                point.y >= Mathf.Min(a.y, b.y) && point.y < Mathf.Max(a.y, b.y))
                return s.clientTransform.gameObject;
        }
        return null;
    }

    protected void AddToActiveList(GUISprite sprite)
    {
        activeBlocks.Add(sprite);
    }

    protected void RemoveFromActiveList(GUISprite sprite)
    {
        activeBlocks.Remove(sprite);
    }

    public void SortActiveList(GUISprite sprite)
    {
        RemoveFromActiveList(sprite);
        AddToActiveList(sprite);
    }

    /// <summary>
    /// Remove the sprite from being drawn with this block.
    /// </summary>
	public void RemoveSprite(GUISprite sprite)
	{
        HideSprite(sprite);
        sprite.hidden = false;
        sprite.client = null;
        RemoveFromActiveList(sprite);
        availableBlocks.Add(sprite);
	}

    /// <summary>
    /// Hides a sprite.
    /// </summary>
    /// <param name="sprite">Sprite.</param>
    public void HideSprite(GUISprite sprite)
    {
        sprite.hidden = true;
        vertices[sprite.mv1] = vertices[sprite.mv2] = vertices[sprite.mv3] = vertices[sprite.mv4] = Vector3.zero;
        vertsChanged = true;
    }

    /// <summary>
    /// Re-shows a previously hidden sprite
    /// </summary>
    /// <param name="sprite">Sprite.</param>
    public void ShowSprite(GUISprite sprite)
    {
        sprite.hidden = false;
        sprite.Transform();
    }

    /// <summary>
    /// Recalculate positions for given quad.
    /// </summary>
	public void Transform(GUISprite sprite)
	{
        if (sprite.IsHidden)
            return;
        Transform t = sprite.clientTransform;
        vertices[sprite.mv1] = t.TransformPoint(sprite.v1);
        vertices[sprite.mv2] = t.TransformPoint(sprite.v2);
        vertices[sprite.mv3] = t.TransformPoint(sprite.v3);
        vertices[sprite.mv4] = t.TransformPoint(sprite.v4);
        vertsChanged = true;
	}

    public void TransformBillboarded(GUISprite sprite)
    {
        if (sprite.IsHidden)
            return;
        Vector3 pos = sprite.clientTransform.position;
        vertices[sprite.mv1] = pos + sprite.v1;
        vertices[sprite.mv2] = pos + sprite.v2;
        vertices[sprite.mv3] = pos + sprite.v3;
        vertices[sprite.mv4] = pos + sprite.v4;
        vertsChanged = true;
    }

    /// <summary>
    /// Notifies manager that the positions on a given quad have been changed.
    /// </summary>
    public void UpdatePositions(GUISprite sprite)
    {
        vertsChanged = true;
    }
   
    /// <summary>
    /// Notify manager that UV's on a given quad have been changed.
    /// </summary>
    public void UpdateUV(GUISprite sprite)
    {
        Vector2 ll = sprite.LowerLeftUV;
        Vector2 dim = sprite.UVDimensions;
        UVs[sprite.uv1] = ll + new Vector2(0, dim.y);
        UVs[sprite.uv2] = ll;
        UVs[sprite.uv3] = ll + new Vector2(dim.x, 0);
        UVs[sprite.uv4] = ll + dim;
        uvsChanged = true;
    }

    /// <summary>
    /// Notifies manager that the colors have been changed.
    /// </summary>
    public void UpdateColors(GUISprite sprite)
    {
        colors[sprite.cv1] = colors[sprite.cv2] = colors[sprite.cv3] = colors[sprite.cv4] = sprite.Color;
        colorsChanged = true;
    }
	
    /// <summary>
    /// Updates bounds if necessary immediately based on current vertices on all active blocks.
    /// </summary>
    public void UpdateBounds()
    {
        mesh.RecalculateBounds();
        updateBounds = false;
    }

    /// <summary>
    /// Tells the manager to sppend a given amount of seconds before recomputing the bounds
    /// </summary>
    public void ScheduleBoundsUpdate(float seconds)
    {
        boundUpdateInterval = Time.time + seconds;
        updateBounds = true;
    }

    /// <summary>
    /// Cancels a bounds update schedule.
    /// </summary>
    public void CancelBoundsUpdate()
    {
        updateBounds = false;
    }

    /// <summary>
    /// Unity calls LateUpdate after every Update in the frame, so changes made during Update are
    /// visible here. It is virtual so that subclasses can extend it.
    /// </summary>
    public virtual void LateUpdate()
    {
        if (!bIsInitialized)
            return;
        if (vertsChanged)
            mesh.vertices = (Vector3[])vertices.Clone();
        if (uvsChanged)
            mesh.uv = (Vector2[])UVs.Clone();
        if (colorsChanged)
            mesh.colors = (Color[])colors.Clone();
        if (trisChanged)
            mesh.triangles = (int[])triIndices.Clone();
        if ((vertsChanged && autoUpdateBounds) || (updateBounds && Time.time >= boundUpdateInterval))
            UpdateBounds();
        vertsChanged = uvsChanged = colorsChanged = trisChanged = false;
    }

	// Update is called once per frame
	void Update ()
    {
    }
}
