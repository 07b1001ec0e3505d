/*
 * Provides minimal versions of the AutoCAD graphics-interface Context and SubEntityTraits types;
 * they only hold state and draw nothing themselves. RvtContext exposes the database given at
 * construction and answers false to every output-mode query. RvtSubEntityTraits keeps each drawing
 * trait in a private field that callers set and read back unchanged. The two classes share no
 * state and need no particular call order.
 */
namespace Autodesk.SteelConnectionsDB.Draw
{
  #region using

  using System;
  using Autodesk.AutoCAD.DatabaseServices;
  using Autodesk.AutoCAD.GraphicsInterface;
  using Autodesk.AutoCAD.Geometry;
  using Autodesk.AutoCAD.Colors;
  #endregion

  /// <summary>
  /// Context whose only state is the database reference; the three boolean overrides below are
  /// constant.
  /// </summary>
  class RvtContext : Context
  {
    #region Public Properties

    /// <summary>
    /// Returns the database exactly as passed to the constructor, so it is null if the caller
    /// passed null.
    /// </summary>
    public override Database Database
    {
      get
      {
        return _db;
      }
    }

    /// <summary>
    /// Fixed to false, like IsPlotGeneration and IsPostScriptOut below, so every query gets an
    /// unclipped, non-plot, non-PostScript answer.
    /// </summary>
    public override bool IsBoundaryClipping
    {
      get
      {
        return false;
      }
    }

    public override bool IsPlotGeneration
    {
      get
      {
        return false;
      }
    }

    public override bool IsPostScriptOut
    {
      get
      {
        return false;
      }
    }
    #endregion

    #region Public Constructors

    /// <summary>
    /// Stores the reference without validation; Database returns this same object.
    /// </summary>
    public RvtContext(Autodesk.AutoCAD.DatabaseServices.Database db)
    {
      this._db = db;
    }
    #endregion

    #region Private members

    private Database _db;

    #endregion
  }
  
  /// <summary>
  /// Property bag for sub-entity traits: each setter writes its backing field and each getter
  /// returns it, with no validation or change notification, so the object reports back exactly what
  /// the last caller set.
  /// </summary>
  class RvtSubEntityTraits : SubEntityTraits
  {
    #region Private members
    /// <summary>
    /// Fields without initializers start at their type defaults (Color 0, DrawFlags 0, default
    /// ObjectId values for the id fields, null for reference types) until a caller sets them.
    /// </summary>
    private short _color;

    private int _drawFlags;

    private Fill _fill;

    /// <summary>
    /// Explicit defaults here and below: filling off, line type scale 1.0, line weight by layer,
    /// sectionable true and thickness 1.0.
    /// </summary>
    private FillType _fillType = FillType.FillOff;

    private ObjectId _layer;

    private ObjectId _lineType;

    private double _lineTypeScale = 1.0;

    private LineWeight _lineWeight = LineWeight.ByLayer;

    private Mapper _mapper;

    private ObjectId _material;

    private PlotStyleDescriptor _plotStyleDescriptor;

    private bool _sectionable = true;

    private bool _selectionOnlyGeometry;

    /// <summary>
    /// Starts with both the CastsAndReceivesShadows and the IgnoreShadows bits set, combined with
    /// bitwise OR.
    /// </summary>
    private ShadowFlags _shadowFlags = ShadowFlags.CastsAndReceivesShadows | ShadowFlags.IgnoreShadows;

    private double _thickness = 1.0;

    private Transparency _transparency;

    private EntityColor _trueColor;

    private ObjectId _visualStyle;
    #endregion

    #region Overrides
    public override short Color
    {
      get
      {
        return _color;
      }
      set
      {
        _color = value;
      }
    }

    public override int DrawFlags
    {
      get
      {
        return _drawFlags;
      }
      set
      {
        _drawFlags = value;
      }
    }

    public override Fill Fill
    {
      get
      {
        return _fill;
      }
      set
      {
        _fill = value;
      }
    }

    public override FillType FillType
    {
      get
      {
        return _fillType;
      }
      set
      {
        _fillType = value;
      }
    }

    public override ObjectId Layer
    {
      get
      {
        return _layer;
      }
      set
      {
        _layer = value;
      }
    }

    public override ObjectId LineType
    {
      get
      {
        return _lineType;
      }
      set
      {
        _lineType = value;
      }
    }

    public override double LineTypeScale
    {
      get
      {
        return _lineTypeScale;
      }
      set
      {
        _lineTypeScale = value;
      }
    }

    public override LineWeight LineWeight
    {
      get
      {
        return _lineWeight;
      }
      set
      {
        _lineWeight = value;
      }
    }

    public override Mapper Mapper
    {
      get
      {
        return _mapper;
      }
      set
      {
        _mapper = value;
      }
    }

    public override ObjectId Material
    {
      get
      {
        return _material;
      }
      set
      {
        _material = value;
      }
    }

    public override PlotStyleDescriptor PlotStyleDescriptor
    {
      get
      {
        return _plotStyleDescriptor;
      }
      set
      {
        _plotStyleDescriptor = value;
      }
    }

    public override bool Sectionable
    {
      get
      {
        return _sectionable;
      }
      set
      {
        _sectionable = value;
      }
    }

    public override bool SelectionOnlyGeometry
    {
      get
      {
        return _selectionOnlyGeometry;
      }
      set
      {
        _selectionOnlyGeometry = value;
      }
    }

    public override Autodesk.AutoCAD.GraphicsInterface.ShadowFlags ShadowFlags
    {
      get
      {
        return _shadowFlags;
      }
      set
      {
        _shadowFlags = value;
      }
    }

    public override double Thickness
    {
      get
      {
        return _thickness;
      }
      set
      {
        _thickness = value;
      }
    }

    public override Transparency Transparency
    {
      get
      {
        return _transparency;
      }
      set
      {
        _transparency = value;
      }
    }

    public override EntityColor TrueColor
    {
      get
      {
        return _trueColor;
      }
      set
      {
        _trueColor = value;
      }
    }

    public override ObjectId VisualStyle
    {
      get
      {
        return _visualStyle;
      }
      set
      {
        _visualStyle = value;
      }
    }

    /// <summary>
    /// Selection markers are accepted and discarded, so these traits record nothing about
    /// selection.
    /// </summary>
    public override void SetSelectionMarker(IntPtr markerId)
    {
    }
    #endregion
  }
}
