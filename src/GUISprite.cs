/*
 * Describes one quad slot inside GUIQuadMgr's shared vertex, UV, colour and triangle arrays. The
 * manager's InitArrays fills the index fields, giving each quad four vertex slots and six triangle
 * slots, and AddSprite sets its UVs, colour and size. The UV and colour setters and Resize write
 * straight into the manager's arrays, so manager must be set before any of them is used. Corners
 * are kept relative to the client and turned into world vertices by the manager's Transform.
 */
using UnityEngine;


public class GUISprite
{
    // -----------------------------
    // Class Member Variables
    // -----------------------------
    protected float m_width;
    protected float m_height;
    protected float m_depth;

	protected GameObject m_client;
	protected GUIQuadMgr m_manager;

    protected bool m_hidden;
    protected Vector2 m_lowerLeftUV;
    protected Vector2 m_UVDimensions;
    protected Color m_color;

    // corners relative to the client: top-left, bottom-left, bottom-right, top-right
    public Vector3 v1;
    public Vector3 v2;
    public Vector3 v3;
    public Vector3 v4;

    // public access
    public Transform clientTransform;
    public int index;
    
    // index of vertices
    public int mv1;
    public int mv2;
    public int mv3;
    public int mv4;

    // index of uv's
    public int uv1;
    public int uv2;
    public int uv3;
    public int uv4;

    // index of colors
    public int cv1;
    public int cv2;
    public int cv3;
    public int cv4;

    // index of triangles
    public int tv1;
    public int tv2;
    public int tv3;
    public int tv4;
    public int tv5;
    public int tv6;

    // ------------------
    // Public methods
    // ------------------
    // property setters
	public GUIQuadMgr manager { set { m_manager = value; } }
	public GameObject client { set { m_client = value; } }
    /// <summary>
    /// Depth only takes effect at the next SetSize call.
    /// </summary>
    public float depth { set { m_depth = value; } }

    // lower-left and dimensions in UV coords
    public Vector2 lowerLeftUV 
    { 
        set 
        { 
            m_lowerLeftUV = value;
            // AddSprite sets lowerLeftUV before uvDimensions, so the first call here uses the old
            // dimensions and the second call writes the final UVs.
            m_manager.UpdateUV(this);
        } 
    }
    public Vector2 uvDimensions 
    { 
        set 
        { 
            m_UVDimensions = value;
            m_manager.UpdateUV(this);
        } 
    }
    public Vector2 LowerLeftUV { get { return m_lowerLeftUV; } }
    public Vector2 UVDimensions { get { return m_UVDimensions; } }
    public bool IsHidden { get { return m_hidden; } }
    public Color Color { get { return m_color; } }

    // hidden attribute
    public bool hidden 
    { 
        set 
        { 
            // Only flips the flag; GUIQuadMgr.HideSprite zeroes the vertices and ShowSprite
            // restores them.
            m_hidden = value; 
        } 
    }

    // color representation of sprite
    public Color color 
    {
        set 
        {
            m_color = value;
            m_manager.UpdateColors(this);
        } 
    }

    // -------------------
    // User methods
    // -------------------
    // change size of quad
    public void SetSizeXY(float width, float height)
    {
        m_width = width;
        m_height = height;
        // Corners are centred on the client origin; e.g. 100 by 50 at depth 0 gives v1 (-50, 25,
        // 0) and v3 (50, -25, 0).
        v1 = new Vector3(-width / 2, height / 2, m_depth);
        v2 = new Vector3(-width / 2, -height / 2, m_depth);
        v3 = new Vector3(width / 2, -height / 2, m_depth);
        v4 = new Vector3(width / 2, height / 2, m_depth);
    }
    public void SetSizeXZ(float width, float height)
    {
        m_width = width;
        m_height = height;
        v1 = new Vector3(-width / 2, m_depth, height / 2);
        v2 = new Vector3(-width / 2, m_depth, -height / 2);
        v3 = new Vector3(width / 2, m_depth, -height / 2);
        v4 = new Vector3(width / 2, m_depth, height / 2);
    }
    public void SetSizeYZ(float width, float height)
    {
        m_width = width;
        m_height = height;
        v1 = new Vector3(m_depth, height / 2, -width / 2);
        v2 = new Vector3(m_depth, -height / 2, -width / 2);
        v3 = new Vector3(m_depth, -height / 2, width / 2);
        v4 = new Vector3(m_depth, height / 2, width / 2);
    }

    // convenience function for calling all three size functions
    public void Resize(float width, float height)
    {
        if (m_manager.plane == GUIQuadMgr.SPRITE_PLANE.XZ)
            SetSizeXZ(width, height);
        else if (m_manager.plane == GUIQuadMgr.SPRITE_PLANE.YZ)
            SetSizeYZ(width, height);
        else
            SetSizeXY(width, height);
        // Writes the new corners into the manager's vertex array unless the sprite is hidden.
        Transform();
    }

    public void Transform()
    {
        m_manager.Transform(this);
    }

    public void TransformBillboarded(Transform t)
    {
        // Offsets the corners from the client position without applying its rotation or scale.
        m_manager.TransformBillboarded(this);
    }
}
