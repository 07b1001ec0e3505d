/*
 * Adapts REXParametersControl2 to Robot Structural, with RobotApplication as the host and plain
 * int ids as elements. Per-element extension parameters are read and written through
 * IRobotParamSchema, and selected elements are searched for the extensions they carry. String
 * loading, saving and checking, plus the binding progress display, are passed to the owning
 * REXExtension's System. Setup has to run first; most queries call the base Initialize and return
 * false, null or an empty string when it fails.
 */
using System;
using RobotOM;

namespace REX.Common.Robot.Parameters
{
  /// <summary>
  /// Parametry RExtension dla programu Robot Structural
  /// </summary>
  public class REXParameters: REX.Common.Parameters.REXParametersControl2<RobotApplication, int>
  {
    /// <summary>
    /// Set only by Setup(REXExtension); the string and progress callbacks below dereference it, so
    /// they depend on that overload.
    /// </summary>
    protected REXExtension ThisExtension = null;
    protected IRobotParamServer ExtParameters = null;
    /// <summary>
    /// The schema object through which GetParam and SetParam read and write per-element values.
    /// </summary>
    protected IRobotParamSchema ExtParametersSchema = null;
    /// <summary>
    /// Filter passed to every Selections.Get call; Setup sets it to the enum value -1.
    /// </summary>
    protected IRobotObjectType ObjectTypes;

    /// <summary>
    /// Keeps the extension, then runs the application-level Setup with the extension's name
    /// callback.
    /// </summary>
    public virtual bool Setup(REXExtension Ext)
    {
      ThisExtension = Ext;
      return Setup(Ext.Robot.RobotApplication, new REX.Common.Parameters.DelegateGetExtensionName(Ext.OnGetExtensionName));
    }

    public virtual void Cleanup()
    {
      UnInitialize();
    }

    /// <summary>
    /// Returns null on a failed Initialize, an unknown parameter type or a logged exception, so
    /// callers can tell a failed read from an empty value.
    /// </summary>
    protected string GetElementParameter(int Element, REXParameter.ParameterType ParameterType)
    {
      if (!Initialize()) return null;

      string value = null;

      try
      {
        REXParameter P = FindParameter(ParameterType);
        if (P != null)
        {
          ExtParametersSchema.GetParam((int)Element, P.Name, out value);
        }
        else return null;
      }
      catch (Exception exc)
      {
        REXLogger.Set("");
        REXLogger.Log(REXLogger.Level.Error, "Robot.Parameters.GetElementParameter exception!:", exc);
        return null;
      }

      return value;
    }

    /// <summary>
    /// An unknown ParameterType leaves P null, so the SetParam line throws, the catch logs it and
    /// the method returns false.
    /// </summary>
    protected bool SetElementParameter(int Element, REXParameter.ParameterType ParameterType, ref string Parameter)
    {
      if (!Initialize()) return false;

      try
      {
        REXParameter P = FindParameter(ParameterType);
        ExtParametersSchema.SetParam(Element, P.Name, Parameter);
      }
      catch (Exception exc)
      {
        REXLogger.Set("");
        REXLogger.Log(REXLogger.Level.Error, "Robot.Parameters.SetElementParameter exception!:", exc);
        return false;
      }

      return true;
    }

    /// <summary>
    /// Drops the parameter state when the Robot project closes.
    /// </summary>
    private void Project_OnClose(bool _is_modified)
    {
      UnInitialize();
    }

    // przypisanie aplikacji i obiektu odwołania do posiadacza parametrów
    public override bool Setup(RobotApplication App, REX.Common.Parameters.DelegateGetExtensionName GetExtensionName)
    {
      // App and the callback are stored even when App is null; in that case the method returns
      // false before UnInitialize, so earlier state is kept.
      this.AppRef = App;
      this.GetExtensionName = GetExtensionName;

      if (App == null) return false;

      UnInitialize();

      ObjectTypes = (IRobotObjectType)(-1);
      UseParameters();

      return true;
    }

    // metoda sprawdzająca ważność parametrów
    public override bool Valid()
    {
      // Parameters need both an application and an open project.
      if (AppRef == null) return false;
      if (AppRef.Project == null) return false;
      return true;
    }

    /// sprawdza czy istnieje parametr rozszerzeń dla elementu
    /// Returns true - parametr istnieje, false - parametr nie istnieje lub błąd
    public override bool ValidParameter(int Element, REXParameter.ParameterType ParameterType)
    {
      // The ParameterType argument is not used; the Extensions parameter is read instead. Only a
      // null read gives false, so an empty string still counts as present.
      string param = GetElementParameter(Element, REXParameter.ParameterType.Extensions);
      if (param == null) return false;

      return true;
    }

    public override int GetProjectElement()
    {
      // Robot elements are plain ints, so 0 stands for the project, and GetElement and
      // GetElementId below return their argument unchanged.
      return 0;
    }

    public override int GetElement(int Id)
    {
      return Id;
    }

    public override int GetElementId(int Element)
    {
      return Element;
    }

    public override bool Multiselection()
    {
      // HostsOnly is not used; true means more than one object of ObjectTypes is selected.
      return Multiselection(true);
    }

    public override bool Multiselection(bool HostsOnly)
    {
      if (!Valid()) return false;
      return AppRef.Project.Structure.Selections.Get(ObjectTypes).Count > 1;
    }

    public override bool NoSelection()
    {
      // An invalid application gives false, so false does not mean something is selected.
      if (!Valid()) return false;
      return (AppRef.Project.Structure.Selections.Get(ObjectTypes).Count == 0);
    }

    public override string GetExtensionIdFromSelection()
    {
      // -1 means no host element was supplied.
      int HostElement = -1;
      return GetExtensionIdFromSelection(ref HostElement);
    }

    /// <summary>
    /// A supplied host is tried first; otherwise selected elements are checked in order and the
    /// first non-empty id wins. For a selection of 5 and 8 where only 8 carries "X", the result is
    /// "X" and HostElementRet becomes 8. Returns "" when nothing is found.
    /// </summary>
    public override string GetExtensionIdFromSelection(ref int HostElementRet)
    {
      if (!Initialize()) return "";

      string ExtensionId = "";

      if (HostElementRet != -1)
      {
        ExtensionId = GetExtensionIdFromElement(HostElementRet, ref HostElementRet);
        if ((ExtensionId != "") && (ExtensionId != null)) return ExtensionId;
      }

      // a jeślu nie host wybrany to z zaznaczenia
      RobotSelection Selection = AppRef.Project.Structure.Selections.Get(ObjectTypes);
      for (int i = 0; i < Selection.Count; i++)
      {
        ExtensionId = GetExtensionIdFromElement(Selection.Get(i), ref HostElementRet);
        if ((ExtensionId != "") && (ExtensionId != null)) return ExtensionId;
      }

      return ExtensionId;
    }


    public override string GetExtensionIdFromElement(int Element, ref int HostElementRet)
    {
      return GetExtensionIdFromElement(Element, ref HostElementRet, true);
    }

    /// <summary>
    /// RecognizeHost is not used and the host is always the element itself; an Element of -1
    /// returns an empty id.
    /// </summary>
    public override string GetExtensionIdFromElement(int Element, ref int HostElementRet, bool RecognizeHost)
    {
      if (!Initialize()) return "";

      string ExtensionId = "";
      int HostElement = -1;

      if (HostElement == -1) HostElement = Element;

      if (HostElement == -1)
      {
        // nie ma elementu
        return ExtensionId;
      }

      // Only the Ok, Copied and Other states are read further; any other state returns "".
      REXParameter.ParameterState st = State(HostElement, true);
      if (((st == REXParameter.ParameterState.Ok) || (st == REXParameter.ParameterState.Copied) || (st == REXParameter.ParameterState.Other)))
      {
        ExtensionId = GetValue(HostElement, REXParameter.ParameterType.Extension);
        if ((ExtensionId != "") && (ExtensionId != null))
        {
          HostElementRet = HostElement;
          return ExtensionId;
        }

        // sprawdzam czy wśród rozszerzeń występuje chociaż jedno poprawne
        // jeśli tak to uważam je za rozszerzenie dźwigające dane
        System.Collections.Generic.List<int> H = new System.Collections.Generic.List<int>();
        // Falls back to the first id gathered over both parameter sets, together with its host.
        System.Collections.Generic.List<string> E = GetExtensionsIdFromElement(Element, ref H);
        if (E != null && E.Count > 0)
        {
          HostElementRet = H[0];
          return E[0];
        }
      }

      return ExtensionId;
    }

    // pobierz wszystkie rozszerzenia obsługujące elementy z zaznaczenia
    public override string[] GetExtensionsIdFromSelection()
    {
      int HostElement = -1;
      return GetExtensionsIdFromSelection(ref HostElement);
    }


    /// <summary>
    /// Gathers distinct extension ids over the whole selection; each new id adds its host to
    /// HostElementsRet in the same order.
    /// </summary>
    public override System.Collections.Generic.List<string> GetExtensionsListIdFromSelection(ref System.Collections.Generic.List<int> HostElementsRet)
    {
      if (!Initialize()) return null;

      System.Collections.Generic.List<string> ExtIds = new System.Collections.Generic.List<string>();
      RobotSelection Selection = AppRef.Project.Structure.Selections.Get(ObjectTypes);

      // mam ustawione HostElement
      if (HostElementsRet != null && HostElementsRet.Count > 0)
      {
        for (int i = 0; i < Selection.Count; i++)
        {
          System.Collections.Generic.List<int> H = new System.Collections.Generic.List<int>();
          System.Collections.Generic.List<string> E = GetExtensionsIdFromElement(Selection.Get(i), ref H);
          if (E != null && E.Count > 0)
          {
            for (int j = 0; j < E.Count; j++)
            {
              // The first selected element carrying an id becomes its host; later duplicates are
              // skipped.
              if (!ExtIds.Contains(E[j]))
              {
                ExtIds.Add(E[j]);
                HostElementsRet.Add(H[j]);
              }
            }
          }
        }
        return ExtIds;
      }

      // nie mam ustawionego HostElement
      if (HostElementsRet == null) HostElementsRet = new System.Collections.Generic.List<int>();
      // A null list is created first, because hosts are added to it.
      for (int i = 0; i < Selection.Count; i++)
      {
        System.Collections.Generic.List<int> H = new System.Collections.Generic.List<int>();
        System.Collections.Generic.List<string> E = GetExtensionsIdFromElement(Selection.Get(i), ref H);
        if (E != null && E.Count > 0)
        {
          for (int j = 0; j < E.Count; j++)
          {
            if (!ExtIds.Contains(E[j]))
            {
              ExtIds.Add(E[j]);
              HostElementsRet.Add(H[j]);
            }
          }
        }
      }

      return ExtIds;
    }

    public override System.Collections.Generic.List<string> GetExtensionsIdFromElement(int Element, ref System.Collections.Generic.List<int> HostElementsRet)
    {
      return GetExtensionsIdFromElement(Element, ref HostElementsRet, true);
    }

    /// <summary>
    /// Runs two passes, calling UseParameters(true) and then UseParameters(false), and keeps the
    /// second setting after returning. Each pass adds the Extension parameter value and then the
    /// names of modules from GetExtensions, skipping empty and duplicate ids, with the element as
    /// host. If pass one finds "A" with modules A and B, the result is A and B, both hosted by the
    /// element. HostElementsRet must not be null once anything is found.
    /// </summary>
    public override System.Collections.Generic.List<string> GetExtensionsIdFromElement(int Element, ref System.Collections.Generic.List<int> HostElementsRet, bool RecognizeHost)
    {
      if (!Initialize()) return null;

      System.Collections.Generic.List<string> ExtensionIds = new System.Collections.Generic.List<string>();
      string ExtensionId = "";
      int HostElement = -1;

      if (HostElement == -1) HostElement = Element;

      if (HostElement == -1)
      {
        // nie ma elementu
        return null;
      }

      for (byte i = 0; i < 2; i++)
      {
        UseParameters(i == 0);

        REXParameter.ParameterState st = State(HostElement, true);
        if (((st == REXParameter.ParameterState.Ok) || (st == REXParameter.ParameterState.Copied) || (st == REXParameter.ParameterState.Other)))
        {
          ExtensionId = GetValue(HostElement, REXParameter.ParameterType.Extension);
          if (ExtensionId != "" && ExtensionId != null && !ExtensionIds.Contains(ExtensionId))
          {
            ExtensionIds.Add(ExtensionId);
            HostElementsRet.Add(HostElement);
          }
        }

        System.Collections.Generic.List<REX.Common.Parameters.REXExtensionModule> E = GetExtensions(HostElement);
        if (E != null)
        {
          foreach (REX.Common.Parameters.REXExtensionModule M in E)
          {
            if (M.Name != "" && !ExtensionIds.Contains(M.Name))
            {
              ExtensionIds.Add(M.Name);
              HostElementsRet.Add(HostElement);
            }
          }
        }
      }


      return ExtensionIds;
    }

    // ustaw rozszerzenie obsługujące element
    public override bool SetValue(int Element, REXParameter.ParameterType Type, ref string Value)
    {
      // Writes through SetElementParameter, which logs failures and returns false.
      if (!Initialize()) return false;
      return SetElementParameter(Element, Type, ref Value);
    }

    // pobierz rozszerzenie obsługujące element
    public override string GetValue(int Element, REXParameter.ParameterType Type)
    {
      if (!Initialize()) return "";

      // A failed or missing read becomes "", the value the lookups above test for.
      var val = GetElementParameter(Element, Type);
      if (val == null) return "";

      return val;
    }

    /// <summary>
    /// These overrides pass the string arrays to ThisExtension.System unchanged; the DataMode
    /// variants call its Ex methods.
    /// </summary>
    public override bool OnLoadFromString(ref string[] Strings, REXSystem.DataOperationType OperationType, REXExtensionData.DataMode DataModeSet)
    {
      return ThisExtension.System.LoadFromStringEx(ref Strings, OperationType, DataModeSet);
    }

    public override bool OnSaveToString(ref string[] Strings, REXSystem.DataOperationType OperationType, REXExtensionData.DataMode DataModeSet)
    {
      return ThisExtension.System.SaveToStringEx(ref Strings, OperationType, DataModeSet);
    }

    public override bool OnLoadFromString(ref string[] Strings, REXSystem.DataOperationType OperationType)
    {
      return ThisExtension.System.LoadFromString(ref Strings, OperationType);
    }

    public override bool OnSaveToString(ref string[] Strings, REXSystem.DataOperationType OperationType)
    {
      return ThisExtension.System.SaveToString(ref Strings, OperationType);
    }

    public override bool OnCheckExtensionModuleData(ref string[] Strings, REXSystem.DataOperationType OperationType)
    {
      return ThisExtension.System.CheckExtensionModuleData(ref Strings, OperationType);
    }

    public override bool OnCheckExtensionModuleData(ref string[] Strings, REXSystem.DataOperationType OperationType, REXExtensionData.DataMode DataModeSet)
    {
      return ThisExtension.System.CheckExtensionModuleDataEx(ref Strings, OperationType, DataModeSet);
    }

    public virtual void OnStartBinding(int Length)
    {
      // Opens the progress window over the extension's window with Length steps; header and text
      // come from resource keys.
      ThisExtension.System.SystemBase.Tools.Progress.Show(ThisExtension.GetWindowForParent(), Length);
      ThisExtension.System.SystemBase.Tools.Progress.Header = ThisExtension.System.SystemBase.Resources.Text("REXInitialization");
      ThisExtension.System.SystemBase.Tools.Progress.Text = ThisExtension.System.SystemBase.Resources.Text("REXParametersBinding");
    }

    public virtual void OnStepBinding()
    {
      ThisExtension.System.SystemBase.Tools.Progress.Step();
    }

    public virtual void OnEndBinding()
    {
      // Resets the step count before hiding, so the next binding starts from zero.
      ThisExtension.System.SystemBase.Tools.Progress.Steps = 0;
      ThisExtension.System.SystemBase.Tools.Progress.Hide();
    }

    public void TestSaveLoad()
    {
      // Element 0 is also what GetProjectElement returns. The base operations then run in
      // sequence, with a reload after saving and a removal of the host data, so calling this
      // changes stored data.
      int Element = 0;
      LoadFromHost(Element, REXSystem.DataOperationType.All);
      SaveToHost(Element, REXSystem.DataOperationType.All);
      LoadFromHost(Element, REXSystem.DataOperationType.All);
      RemoveFromHost(Element);
      SetHostId(Element, Element);
      GetHostId(Element);
      GetExtensionsIdFromSelection();
      SaveToProject(REXSystem.DataOperationType.All);
      LoadFromProject(REXSystem.DataOperationType.All);
    }


  }
}
