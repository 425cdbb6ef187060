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
	}

    /// <summary>
    /// Initialize arrays by creating the max amount of sprites specified.
    /// </summary>
    protected void InitArrays()
    {
    }

    /// <summary>
    /// Rebuild the necessary triangles in the mesh to fit the blocks layout.
    /// </summary>
	protected void RebuildTris(int StartIdx, int EndIdx)
    {
    }

    protected void AddToActiveList(GUISprite sprite)
    {
    }

    protected void RemoveFromActiveList(GUISprite sprite)
    {
    }

    public void SortActiveList(GUISprite sprite)
    {
    }

    /// <summary>
    /// Remove the sprite from being drawn with this block.
    /// </summary>
	public void RemoveSprite(GUISprite sprite)
	{
	}

    /// <summary>
    /// Hides a sprite.
    /// </summary>
    /// <param name="sprite">Sprite.</param>
    public void HideSprite(GUISprite sprite)
    {
    }

    /// <summary>
    /// Re-shows a previously hidden sprite
    /// </summary>
    /// <param name="sprite">Sprite.</param>
    public void ShowSprite(GUISprite sprite)
    {
    }

    /// <summary>
    /// Recalculate positions for given quad.
    /// </summary>
	public void Transform(GUISprite sprite)
	{
	}

    public void TransformBillboarded(GUISprite sprite)
    {
    }

    /// <summary>
    /// Notifies manager that the positions on a given quad have been changed.
    /// </summary>
    public void UpdatePositions(GUISprite sprite)
    {
    }
   
    /// <summary>
    /// Notify manager that UV's on a given quad have been changed.
    /// </summary>
    public void UpdateUV(GUISprite sprite)
    {
    }

    /// <summary>
    /// Notifies manager that the colors have been changed.
    /// </summary>
    public void UpdateColors(GUISprite sprite)
    {
    }
	
    /// <summary>
    /// Updates bounds if necessary immediately based on current vertices on all active blocks.
    /// </summary>
    public void UpdateBounds()
    {
    }

    /// <summary>
    /// Tells the manager to sppend a given amount of seconds before recomputing the bounds
    /// </summary>
    public void ScheduleBoundsUpdate(float seconds)
    {
    }

    /// <summary>
    /// Cancels a bounds update schedule.
    /// </summary>
    public void CancelBoundsUpdate()
    {
    }

    /// <summary>
    /// Unity calls LateUpdate after every Update in the frame, so changes made during Update are
    /// visible here. It is virtual so that subclasses can extend it.
    /// </summary>
    public virtual void LateUpdate()
    {
    }

	// Update is called once per frame
	void Update ()
    {
    }
}
