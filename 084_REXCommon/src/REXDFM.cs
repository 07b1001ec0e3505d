using REX.Controls.Common;
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Autodesk.REX.Framework;

namespace REX.Common
{
    /// <summary>
    /// Digital form manager for units. Units are stored internally in package, however they are managed and displayed in context work system.  
    /// </summary>
    public class REXDFM : REXExtensionObject
    {
        #region Properties

        /// <summary>
        /// Definition of unit for interface display
        /// </summary>
        public class DisplayDefinition
        {
            public string UnitDefinition;
            public REXUnitsDisplayTypes DisplayType;
            public double RoundingIncrement = 0.0;
            public bool EngineeringFormat = false;
            public double Power = 1;
            public string UnitSymbol = "";
            public string Separator = ".";

            /// <summary> Default constructor</summary>
            public DisplayDefinition() { }
            /// <summary> Create unit definition from global unit settings</summary>
            /// <param name="Units">Unit management object</param>
            /// <param name="UnitName">Unit name from localisation file</param>
            /// <param name="Power">Power of unit</param>
            public DisplayDefinition(REXUnits Units, String UnitName, double Power)
            {
                ReadFromCategory(Units, UnitName, Power);
            }

            /// <summary> Create unit definition from global unit settings</summary>
            /// <param name="Units">Unit management object</param>
            /// <param name="UnitType">Unit name from localisation file</param>
            /// <param name="Power">Power of unit</param>
            public DisplayDefinition(REXUnits Units, EUnitType UnitType, double Power)
            {
                ReadFromCategory(Units, UnitType, Power);
            }

            /// <summary> Convert global setting of the unit to object definition</summary>
            /// <param name="Units">Unit management object</param>
            /// <param name="UnitType">Unit name from localisation file</param>
            /// <param name="Power">Power of unit</param>
            public void ReadFromCategory(REXUnits Units, EUnitType UnitType, double Power)
            {
                ReadFromCategory(Units, REXUnits.GetUnitName(UnitType), Power);
            }

            /// <summary> Test equal of 2 instance </summary>
            /// <param name="obj">DisplayDefinition Instance</param>
            /// <returns>Return true if it is equals</returns>
            public override bool Equals(object obj)
            {
                // Two definitions are equal when every display field matches. Any other kind of
                // object falls back to reference equality.
                REXDFM.DisplayDefinition display = obj as REXDFM.DisplayDefinition;
                if (display != null)
                {
                    return (display.DisplayType == this.DisplayType &&
                            display.EngineeringFormat == this.EngineeringFormat &&
                            display.Power == this.Power &&
                            display.RoundingIncrement == this.RoundingIncrement &&
                            display.Separator == this.Separator &&
                            display.UnitDefinition == this.UnitDefinition &&
                            display.UnitSymbol == this.UnitSymbol);
                }
                else
                {
                    return base.Equals(obj);
                }
            }

            /// <summary> Convert global setting of the unit to object definition</summary>
            /// <param name="Units">Unit management object</param>
            /// <param name="UnitName">Unit name from localisation file</param>
            /// <param name="Power">Power of unit</param>
            public void ReadFromCategory(REXUnits Units, String UnitName, double Power)
            {
                // An empty name or UC_Text marks a plain text field, and the unit base is not
                // asked for a display type.
                if (UnitName == "" || UnitName == "UC_Text")
                {
                    this.DisplayType = REXUnitsDisplayTypes.Text;
                }
                else
                {
                    this.DisplayType = Units.UnitsBase.DisplayType(UnitName);
                }
                this.Power = Power;
                // RoundingIncrement and UnitSymbol depend on Power, so a definition built for one
                // power does not match the same unit at another power.
                this.RoundingIncrement = Units.UnitsBase.Precision(UnitName, Power);
                this.EngineeringFormat = Units.UnitsBase.Exponential(UnitName);
                this.UnitSymbol = Units.DisplayName(UnitName, Power);
                this.Separator = Units.UnitsBase.DecimalSeparatorDisplay;
            }
        }

        /// <summary>
        /// Class to store additional controls's information
        /// </summary>
        private class FormsControlData
        {
            /// <summary> Power of source unit</summary>
            public int power;
            /// <summary> Name of display unit</summary>
            public string nameUnit;
            /// <summary> Control device IUnitObject</summary>
            public IUnitObject UnitObject;
            /// <summary> Value from original device(Complex)</summary>
            public List<double> val_list;
            /// <summary> Value from original device(No Complex)</summary>
            public double val;
            /// <summary> Minimum value</summary>
            public double min;
            /// <summary> Maximum value</summary>
            public double max;
            /// <summary> Definition of unit for display </summary>
            public DisplayDefinition displayUnitDef;
            public event UserValidationComplex EventUserValidateComplex;
            public event UserValidation EventUserValidate;
            /// <summary>
            /// Constructor
            /// </summary>
            public FormsControlData()
            {
                this.val_list = new List<double>();
            }

            /// <summary>
            /// Change the user validation function
            /// </summary>
            /// <param name="ValidFunction">UserValidation function</param>
            public void SetUserValidation(UserValidation ValidFunction)
            {
                this.EventUserValidate = ValidFunction;
            }

            /// <summary>
            /// Change the user validation function
            /// </summary>
            /// <param name="ValidFunction">UserValidationComplex function</param>
            public void SetUserValidationComplex(UserValidationComplex ValidFunction)
            {
                this.EventUserValidateComplex = ValidFunction;
            }

            /// <summary>
            /// Invoke user validation
            /// </summary>
            /// <param name="Value">Value to validate</param>
            /// <returns>Validation result</returns>
            public bool InvokeUserValidation(double Value)
            {
                // With no delegate set, every value is accepted.
                return (this.EventUserValidate == null ? true : this.EventUserValidate(Value, this.UnitObject));
            }

            /// <summary>
            /// Invoke user validation
            /// </summary>
            /// <param name="Values">Values to validate</param>
            /// <returns>Validation result</returns>
            public bool InvokeUserValidationComplex(List<double> Values)
            {
                return (this.EventUserValidateComplex == null ? true : this.EventUserValidateComplex(Values, this.UnitObject));
            }
        }

        /// <summary> Name of state when ControlUnitError state was changed. Me - sender of this Event. </summary>
        public event EventHandlerChange ControlUnitObjectError;

        /// <summary> Name of state when ControlUnitObjectOk state was changed. Me - sender of this Event. </summary>
        public event EventHandlerChange ControlUnitObjectOk;

        /// <summary> Name of state when ControlUnitObjectLeave state was changed. Me - sender of this Event. </summary>
        public event EventHandlerLost ControlUnitObjectLostFocus;

        /// <summary>
        /// Delegate of the event when state changed
        /// </summary>
        /// <param name="sender">Unit Object changed state</param>
        public delegate void EventHandlerChange(IUnitObject sender);

        /// <summary>
        /// Delegate of the event when focus lost
        /// </summary>
        /// <param name="sender">Unit Object changed state</param>
        public delegate void EventHandlerLost(IUnitObject sender);

        private Boolean m_ObjectInit;
        private Boolean m_AllowReplaceObject;
        private REXInterfaceType m_interfaceType;
        private string m_interfaceName;
        private Dictionary<string, FormsControlData> m_ObjectControl = null;

        #endregion

        #region Init

        /// <summary>
        /// Constructor. 
        /// </summary>
        /// <param name="extension">Parent extension of this object</param>
        public REXDFM(REXExtension extension) : base(extension)
        {
            this.m_interfaceType = extension.Context.Product.Type;
            m_interfaceName = "Common";
            m_ObjectControl = new Dictionary<string, FormsControlData>();
        }

        /// <summary>
        /// Constructor. 
        /// </summary>
        /// <param name="extension">Parent extension of this object</param>
        /// <param name="contextWork">Context work of interface</param>
        public REXDFM(REXExtension extension, REXInterfaceType contextWork) : base(extension)
        {
            this.m_interfaceType = contextWork;
            this.m_interfaceName = "Common";
            m_ObjectControl = new Dictionary<string, FormsControlData>();
        }

        /// <summary>
        /// Constructor. 
        /// </summary>
        /// <param name="extension">Parent extension of this object</param>
        /// <param name="contextWorkName">Context work of interface</param>
        public REXDFM(REXExtension extension, String contextWorkName) : base(extension)
        {
            this.m_interfaceType = REXInterfaceType.UserInterface;
            this.m_interfaceName = contextWorkName;
            m_ObjectControl = new Dictionary<string, FormsControlData>();
        }

        /// <summary>
        /// Clear objects from digital form 
        /// </summary>
        public void Clear()
        {
            // Registered controls keep their attached handlers after Clear. Events from those
            // controls may still arrive, but lookups for them return null.
            m_ObjectInit = false;
            m_ObjectControl.Clear();
        }

        /// <summary>
        /// Get number of controls
        /// </summary>
        public int Count
        {
            get
            {
                return m_ObjectControl.Count;
            }
        }

        /// <summary>
        /// Read to write property if rewriting of object is allows. 
        /// </summary>
        public bool AllowReplaceObject
        {
            get
            {
                return m_AllowReplaceObject;
            }
            set
            {
                m_AllowReplaceObject = value;
            }
        }

        #endregion

        #region GetObjectsOfNotOkState
        /// <summary>
        /// Get All objects with state of thos objects not eqauls Ok.
        /// </summary>
        /// <returns>List of object</returns>
        public List<IUnitObject> GetObjectsOfNotOkState()
        {
            List<IUnitObject> result = new List<IUnitObject>();
            foreach (FormsControlData control in m_ObjectControl.Values)
            {
                // Any state other than Ok is included, so Warning counts as not OK here. The
                // getters, by contrast, accept Warning as a readable state.
                if (control.UnitObject.GetState() != EControlState.Ok)
                {
                    result.Add(control.UnitObject);
                }
            }
            return result;
        }
        #endregion

        #region Control manage
        /// <summary>
        /// Create group unit controls in the UserControl. Controls are searching recursively through UserControl tree. 
        /// Name of control will be IUnitObject.GetUniqueName() and when this function will be called second time, 
        /// the records about units will be replaced in package. 
        /// </summary>
        /// <param name="myUserControl">User control</param>
        public void CreateGroupControl(UserControl myUserControl)
        {
            CreateGroupControl(myUserControl.Controls);
        }

        /// <summary>
        /// Create group unit controls in the Control ControlCollection. ControlCollection are searching recursively through tree. 
        /// Name of control will be IUnitObject.GetUniqueName() and when this function will be called second time, 
        /// the records about units will be replaced in package. 
        /// </summary>
        /// <param name="controls">Collection of the controls</param>
        public void CreateGroupControl(Control.ControlCollection controls)
        {
            // Walks the whole child tree in depth-first order. A control that implements
            // IUnitObject and also has children is registered, and its children are searched as
            // well.
            foreach (Control child in controls)
            {
                var controlsItem = child as IUnitObject;
                if (controlsItem != null)
                {
                    AddUnitObject(controlsItem);
                }
                if (child.Controls.Count > 0)
                {
                    CreateGroupControl(child.Controls);
                }

            }
        }

        /// <summary>
        /// Add IUnitObject to the object controller. Name of control will be IUnitObject.GetUniqueName() and when this function will be called second time, 
        /// the records about units will be replaced in package.
        /// </summary>
        /// <param name="myUnitObject">IUnitObject to store in package</param>
        /// <returns>True when IUnitObject was added into package</returns>
        public bool AddUnitObject(IUnitObject myUnitObject)
        {
            return AddUnitObject(myUnitObject, myUnitObject.GetUniqueName());
        }

        /// <summary>
        /// Add IUnitObject to the object controller. Name of control will be IUnitObject.GetUniqueName() and when this function will be called second time, 
        /// the records about units will be replaced in package.
        /// </summary>
        /// <param name="myUnitObject">IUnitObject to store in package</param>
        /// <param name="displayUnitDef">Display definition for interface. </param>
        /// <returns>True when IUnitObject was added into package</returns>
        public bool AddDisplayUnitObject(IUnitObject myUnitObject, DisplayDefinition displayUnitDef)
        {
            return AddDisplayUnitObject(myUnitObject, myUnitObject.GetUniqueName(), displayUnitDef);
        }

        /// <summary>
        /// Add IUnitObject to the object controller. 
        /// </summary>
        /// <param name="myUnitObject">IUnitObject to store in package</param>
        /// <param name="nameUnitObject">string name of control</param>
        /// <returns>True when IUnitObject was added into package</returns>
        public bool AddUnitObject(IUnitObject myUnitObject, string nameUnitObject)
        {
            int power = 1;
            string str = "";
            // When the Tag is null, the unit name is empty and the power is 1, so the control is
            // set up as plain text.
            GetUnitandPowerformString(myUnitObject.Tag, out str, out power);

            return AddUnitObject(myUnitObject, nameUnitObject, str, power);
        }

        /// <summary>
        /// Add IUnitObject to the object controller. 
        /// </summary>
        /// <param name="myUnitObject">IUnitObject to store in package</param>
        /// <param name="nameUnitObject">string name of control</param>
        /// <param name="displayUnitDef">Display definition for interface. </param>
        /// <returns>True when IUnitObject was added into package</returns>
        public bool AddDisplayUnitObject(IUnitObject myUnitObject, string nameUnitObject, DisplayDefinition displayUnitDef)
        {
            int power = 1;
            string str = "";
            GetUnitandPowerformString(myUnitObject.Tag, out str, out power);

            return AddUnitObject(myUnitObject, nameUnitObject, str, power, displayUnitDef);
        }

        /// <summary>
        /// Add IUnitObject to the object controller. Name of control will be IUnitObject.GetUniqueName() and when this function will be called second time, 
        /// the records about units will be replaced in package.
        /// </summary>
        /// <param name="myUnitObject">IUnitObject to store in package</param>
        /// <param name="UnitType">Type of unit</param>
        /// <param name="power">Power of unit</param>
        /// <returns>True when IUnitObject was added into package</returns>
        public bool AddUnitObject(IUnitObject myUnitObject, EUnitType UnitType, int power)
        {
            string str = REXUnits.GetUnitName(UnitType);
            return AddUnitObject(myUnitObject, myUnitObject.GetUniqueName(), str, power);
        }

        /// <summary>
        /// Add IUnitObject to the object controller. Name of control will be IUnitObject.GetUniqueName() and when this function will be called second time, 
        /// the records about units will be replaced in package.
        /// </summary>
        /// <param name="myUnitObject">IUnitObject to store in package</param>
        /// <param name="UnitType">Type of unit</param>
        /// <param name="power">Power of unit</param>
        /// <param name="displayUnitDef">Display definition for interface. </param>
        /// <returns>True when IUnitObject was added into package</returns>
        public bool AddDisplayUnitObject(IUnitObject myUnitObject, EUnitType UnitType, int power, DisplayDefinition displayUnitDef)
        {
            string str = REXUnits.GetUnitName(UnitType);
            return AddUnitObject(myUnitObject, myUnitObject.GetUniqueName(), str, power, displayUnitDef);
        }

        /// <summary>
        /// Add IUnitObject to the object controller. 
        /// </summary>
        /// <param name="myUnitObject">IUnitObject to store in package</param>
        /// <param name="nameUnitObject">string name of control</param>
        /// <param name="UnitType">Type of unit</param>
        /// <param name="power">Power of unit</param>
        /// <returns>True when IUnitObject was added into package</returns>
        public bool AddUnitObject(IUnitObject myUnitObject, string nameUnitObject, EUnitType UnitType, int power)
        {
            string str = REXUnits.GetUnitName(UnitType);
            return AddUnitObject(myUnitObject, nameUnitObject, str, power);
        }

        /// <summary>
        /// Add IUnitObject to the object controller. 
        /// </summary>
        /// <param name="myUnitObject">IUnitObject to store in package</param>
        /// <param name="nameUnitObject">string name of control</param>
        /// <param name="UnitType">Type of unit</param>
        /// <param name="power">Power of unit</param>
        /// <param name="displayUnitDef">Display definition for interface. </param>
        /// <returns>True when IUnitObject was added into package</returns>
        public bool AddDisplayUnitObject(IUnitObject myUnitObject, string nameUnitObject, EUnitType UnitType, int power, DisplayDefinition displayUnitDef)
        {
            string str = REXUnits.GetUnitName(UnitType);
            return AddUnitObject(myUnitObject, nameUnitObject, str, power, displayUnitDef);
        }

        private bool AddUnitObject(IUnitObject myUnitObject, string nameUnitObject, string UnitType, int power)
        {
            DisplayDefinition definition = null;
            return AddUnitObject(myUnitObject, nameUnitObject, UnitType, power, definition);
        }

        /// <summary>
        /// Registers a control under nameUnitObject. When AllowReplaceObject is false, a name that
        /// is already registered is rejected before any handler is attached or the control is
        /// changed. Otherwise the control is reset and configured for its unit, and then it is
        /// stored. The method returns true only when a new key is added; replacing an existing
        /// record returns false.
        /// </summary>
        private bool AddUnitObject(IUnitObject myUnitObject, string nameUnitObject, string unitType, int power, DisplayDefinition displayUnitDef)
        {
            if (myUnitObject != null)
            {
                if (!m_AllowReplaceObject && m_ObjectControl.ContainsKey(nameUnitObject))
                {
                    return false;  // allready added 
                }
                FormsControlData myData = new FormsControlData();

                // The handlers are attached on every successful call, including a replacement of
                // an existing name.
                myUnitObject.AddTextChangedHandler(UnitObject_TextChanged);
                myUnitObject.AddLostFocusHandler(UnitObject_LostFocus);
                myUnitObject.AddEnabledChangedHandler(UnitObject_EnableChange);

                myData.UnitObject = myUnitObject;
                myData.power = power;
                myData.nameUnit = unitType;
                myData.displayUnitDef = displayUnitDef;

                // This checks the product type of the extension context, not m_interfaceType. A
                // form built with an explicit contextWork still gets a Revit body whenever it runs
                // inside Revit.
                if (ThisExtension.Context.Product.Type == REXInterfaceType.Revit)
                {
                    CreateRevitBody(myUnitObject, unitType);
                }

                // Controls with a display definition are configured from it directly. Other
                // controls build a definition from the global unit settings using unitType.
                if (displayUnitDef != null)
                {
                    // This writes power into the caller's DisplayDefinition instance, so a
                    // definition shared between controls ends up with the power of the last
                    // control added.
                    displayUnitDef.Power = power;
                    SetUnitObject(myUnitObject, displayUnitDef);
                }
                else
                {
                    SetUnitObject(myUnitObject, unitType, (double)power);
                }
                if (!m_ObjectControl.ContainsKey(nameUnitObject))
                {
                    m_ObjectControl.Add(nameUnitObject, myData);
                    return true;
                }
                else
                {
                    if (m_AllowReplaceObject)
                    {
                        m_ObjectControl[nameUnitObject] = myData;
                    }
                }
            }
            return false;
        }

        /// <summary>
        /// Gives Revit a spec id for every unit except the plain text, number and coefficient
        /// kinds. An external unit id that is not in the list below keeps the default ForgeTypeId
        /// that was constructed first.
        /// </summary>
        private void CreateRevitBody(IUnitObject myUnitObject, string nameUnitObject)
        {            
            // DFM is used also for "Text, Number" controls, which do not have Unit ids. 
            if (nameUnitObject != "UC_Text" &&
                nameUnitObject != "UC_Number" &&
                nameUnitObject != "UC_Coefficient")
            {
                var myBody = new RevitUnitBody();
                var myForgeTypeID = new Autodesk.Revit.DB.ForgeTypeId();
                var unitID = ((IREXUnits2)ThisExtension.System.Units.UnitsBase).GetExternalUnitId(nameUnitObject);
                
                if (unitID == "UT_Length")
                {
                    myForgeTypeID = Autodesk.Revit.DB.SpecTypeId.Length;
                }
                else if (unitID == "UT_Angle")
                {
                    myForgeTypeID = Autodesk.Revit.DB.SpecTypeId.Angle;
                }
                else if (unitID == "UT_Rotation")
                {
                    myForgeTypeID = Autodesk.Revit.DB.SpecTypeId.Rotation;
                }
                else if (unitID == "UT_Section_Dimension")
                {
                    myForgeTypeID = Autodesk.Revit.DB.SpecTypeId.SectionDimension;
                }
                else if (unitID == "UT_Section_Property")
                {
                    myForgeTypeID = Autodesk.Revit.DB.SpecTypeId.SectionProperty;
                }
                else if (unitID == "UT_Displacement_Deflection")
                {
                    myForgeTypeID = Autodesk.Revit.DB.SpecTypeId.Displacement;
                }
                else if (unitID == "UT_Reinforcement_Cover")
                {
                    myForgeTypeID = Autodesk.Revit.DB.SpecTypeId.ReinforcementCover;
                }
                else if (unitID == "UT_Reinforcement_Spacing")
                {
                    myForgeTypeID = Autodesk.Revit.DB.SpecTypeId.ReinforcementSpacing;
                }
                else if (unitID == "UT_Bar_Diameter")
                {
                    myForgeTypeID = Autodesk.Revit.DB.SpecTypeId.BarDiameter;
                }
                else if (unitID == "UT_Crack_Width")
                {
                    myForgeTypeID = Autodesk.Revit.DB.SpecTypeId.CrackWidth;
                }
                else if (unitID == "UT_Force")
                {
                    myForgeTypeID = Autodesk.Revit.DB.SpecTypeId.Force;
                }
                else if (unitID == "UT_LinearForce")
                {
                    myForgeTypeID = Autodesk.Revit.DB.SpecTypeId.LinearForce;
                }
                else if (unitID == "UT_AreaForce")
                {
                    myForgeTypeID = Autodesk.Revit.DB.SpecTypeId.AreaForce;
                }
                else if (unitID == "UT_UnitWeight")
                {
                    myForgeTypeID = Autodesk.Revit.DB.SpecTypeId.UnitWeight;
                }
                else if (unitID == "UT_Moment")
                {
                    myForgeTypeID = Autodesk.Revit.DB.SpecTypeId.Moment;
                }
                else if (unitID == "UT_LinearMoment")
                {
                    myForgeTypeID = Autodesk.Revit.DB.SpecTypeId.LinearMoment;
                }
                else if (unitID == "UT_Stress")
                {
                    myForgeTypeID = Autodesk.Revit.DB.SpecTypeId.Stress;
                }
                else if (unitID == "UT_Area")
                {
                    myForgeTypeID = Autodesk.Revit.DB.SpecTypeId.Area;
                }
                else if (unitID == "UT_Volume")
                {
                    myForgeTypeID = Autodesk.Revit.DB.SpecTypeId.Volume;
                }
                else if (unitID == "UT_Section_Area")
                {
                    myForgeTypeID = Autodesk.Revit.DB.SpecTypeId.SectionArea;
                }
                else if (unitID == "UT_Section_Modulus")
                {
                    myForgeTypeID = Autodesk.Revit.DB.SpecTypeId.SectionModulus;
                }
                else if (unitID == "UT_Moment_of_Inertia")
                {
                    myForgeTypeID = Autodesk.Revit.DB.SpecTypeId.MomentOfInertia;
                }
                else if (unitID == "UT_Warping_Constant")
                {
                    myForgeTypeID = Autodesk.Revit.DB.SpecTypeId.WarpingConstant;
                }
                else if (unitID == "UT_Mass")
                {
                    myForgeTypeID = Autodesk.Revit.DB.SpecTypeId.Mass;
                }
                else if (unitID == "UT_Weight")
                {
                    myForgeTypeID = Autodesk.Revit.DB.SpecTypeId.Weight;
                }
                else if (unitID == "UT_Mass_per_Unit_Length")
                {
                    myForgeTypeID = Autodesk.Revit.DB.SpecTypeId.MassPerUnitLength;
                }
                else if (unitID == "UT_Weight_per_Unit_Length")
                {
                    myForgeTypeID = Autodesk.Revit.DB.SpecTypeId.WeightPerUnitLength;
                }
                else if (unitID == "UT_Period")
                {
                    myForgeTypeID = Autodesk.Revit.DB.SpecTypeId.Period;
                }
                else if (unitID == "UT_Piping_Velocity")
                {
                    myForgeTypeID = Autodesk.Revit.DB.SpecTypeId.PipingVelocity;
                }
                else if (unitID == "UT_Structural_Velocity")
                {
                    myForgeTypeID = Autodesk.Revit.DB.SpecTypeId.StructuralVelocity;
                }
                else if (unitID == "UT_Acceleration")
                {
                    myForgeTypeID = Autodesk.Revit.DB.SpecTypeId.Acceleration;
                }
                else if (unitID == "UT_Electrical_Frequency")
                {
                    myForgeTypeID = Autodesk.Revit.DB.SpecTypeId.ElectricalFrequency;
                }
                else if (unitID == "UT_Energy")
                {
                    myForgeTypeID = Autodesk.Revit.DB.SpecTypeId.Energy;
                }
                else if (unitID == "UT_HVAC_Power")
                {
                    myForgeTypeID = Autodesk.Revit.DB.SpecTypeId.HvacPower;
                }
                else if (unitID == "UT_Piping_Temperature")
                {
                    myForgeTypeID = Autodesk.Revit.DB.SpecTypeId.PipingTemperature;
                }
                else if (unitID == "UT_Reinforcement_Area")
                {
                    myForgeTypeID = Autodesk.Revit.DB.SpecTypeId.ReinforcementArea;
                }
                else if (unitID == "UT_Reinforcement_Area_per_Unit_Length")
                {
                    myForgeTypeID = Autodesk.Revit.DB.SpecTypeId.ReinforcementAreaPerUnitLength;
                }
                else if (unitID == "UT_Rotational_Point_Spring_Coefficient")
                {
                    myForgeTypeID = Autodesk.Revit.DB.SpecTypeId.RotationalPointSpringCoefficient;
                }
                else if (unitID == "UT_Rotational_Line_Spring_Coefficient")
                {
                    myForgeTypeID = Autodesk.Revit.DB.SpecTypeId.RotationalLineSpringCoefficient;
                }

                myBody.Unit = myForgeTypeID;
                myBody.RevitDocument = ThisExtension.Revit.ActiveDocument;

                myUnitObject.SetExternalUnitBody(myBody);
            }            
        }

        /// <summary>
        /// Removes the stored object from the package  
        /// </summary>
        /// <param name="myUnitObject">IUnitObject to remove</param>
        /// <returns>Returns false if object doesnt exits</returns>
        public bool RemoveUnitObject(IUnitObject myUnitObject)
        {
            Dictionary<string, FormsControlData>.Enumerator myEnum;
            KeyValuePair<string, FormsControlData> curr;
            myEnum = m_ObjectControl.GetEnumerator();

            // This matches by unique name, like GetObject. It removes only the first matching
            // entry.
            while (myEnum.MoveNext())
            {
                curr = myEnum.Current;
                FormsControlData val = curr.Value;

                if (val.UnitObject.GetUniqueName().CompareTo(myUnitObject.GetUniqueName()) == 0)
                {
                    // The method returns right after the removal, so the enumerator is never
                    // advanced over the changed dictionary.
                    m_ObjectControl.Remove(curr.Key);
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Removes the stored object from the package  
        /// </summary>
        /// <param name="nameUnitObject">string name of control to remove</param>
        /// <returns>Returns false if object doesnt exits</returns>
        public bool RemoveUnitObject(string nameUnitObject)
        {
            if (m_ObjectControl.ContainsKey(nameUnitObject))
            {
                m_ObjectControl.Remove(nameUnitObject);
                return true;
            }
            return false;
        }

        /// <summary>
        /// A non-null function routes validation through Validate, so the user delegate always
        /// receives base units. Null removes validation from both the control and the stored data.
        /// The method always returns false.
        /// </summary>
        private bool SetUserValidFunction(FormsControlData fcd, UserValidation myFunction)
        {
            if (fcd != null)
            {
                if (myFunction != null)
                {
                    // change Valid with Validate
                    fcd.UnitObject.SetUserValidation(Validate);
                    fcd.SetUserValidation(myFunction);
                }
                else
                {
                    fcd.UnitObject.SetUserValidation(null);
                    fcd.SetUserValidation(null);
                }
            }
            return false;
        }
        
        private bool SetUserValidFunctionComplex(FormsControlData fcd, UserValidationComplex myFunction)
        {
            if (fcd != null)
            {
                if (myFunction != null)
                {
                    // change Valid with Validate
                    fcd.UnitObject.SetUserValidationComplex(ValidateComplex);
                    fcd.SetUserValidationComplex(myFunction);
                }
                else
                {
                    fcd.UnitObject.SetUserValidationComplex(null);
                    fcd.SetUserValidationComplex(null);
                }
            }
            return false;
        }

        /// <summary>
        /// Sets the user validation function (optional accurate value checker script).
        /// </summary>
        /// <param name="myUnitObject">IUnitObject to set the function for</param>
        /// <param name="myFunction">delegate function reference (in base units).</param>
        /// <returns></returns>
        public bool SetUserValidFunction(IUnitObject myUnitObject, UserValidation myFunction)
        {
            FormsControlData fcd = GetObject(myUnitObject);
            return SetUserValidFunction(fcd, myFunction);
        }

        /// <summary>
        /// Sets the user validation function (optional accurate value checker script).
        /// </summary>
        /// <param name="myUnitObject">IUnitObject to set the function for</param>
        /// <param name="myFunction">delegate function reference (in base units).</param>
        /// <returns></returns>
        public bool SetUserValidFunctionComplex(IUnitObject myUnitObject, UserValidationComplex myFunction)
        {
            FormsControlData fcd = GetObject(myUnitObject);
            return SetUserValidFunctionComplex(fcd, myFunction);
        }

        /// <summary>
        /// Sets the user validation function (optional accurate value checker script).
        /// </summary>
        /// <param name="myUnitObject">IUnitObject name to set the function for</param>
        /// <param name="myFunction">delegate function reference (in base units).</param>
        /// <returns></returns>
        public bool SetUserValidFunction(string myUnitObject, UserValidation myFunction)
        {
            FormsControlData fcd = GetObject(myUnitObject);
            return SetUserValidFunction(fcd, myFunction);
        }

        /// <summary>
        /// Sets the user validation function (optional accurate value checker script).
        /// </summary>
        /// <param name="myUnitObject">IUnitObject name to set the function for</param>
        /// <param name="myFunction">delegate function reference (in base units).</param>
        /// <returns></returns>
        public bool SetUserValidFunctionComplex(string myUnitObject, UserValidationComplex myFunction)
        {
            FormsControlData fcd = GetObject(myUnitObject);
            return SetUserValidFunctionComplex(fcd, myFunction);
        }

        /// <summary>
        /// This is installed on the control in place of the user function. The control passes a
        /// value in display units, which is converted to base units before the stored user function
        /// sees it. A control that is not registered passes validation.
        /// </summary>
        private bool Validate(double Value, IUnitObject UnitObject)
        {
            FormsControlData fcd = GetObject(UnitObject);
            if (fcd != null)
            {
                var myValue = ThisExtension.Units.Base(Value, fcd.nameUnit, fcd.power);
                return fcd.InvokeUserValidation(myValue);
            }
            return true;
        }

        /// <summary>
        /// Same as Validate, converting each element to base units in order.
        /// </summary>
        private bool ValidateComplex(List<double> Value, IUnitObject UnitObject)
        {
            FormsControlData fcd = GetObject(UnitObject);
            if (fcd != null)
            {
                List<double> myValues = new List<double>();
                foreach (double myDouble in Value)
                {
                    var myValue = ThisExtension.Units.Base(myDouble, fcd.nameUnit, fcd.power);
                    myValues.Add(myValue);
                }
                return fcd.InvokeUserValidationComplex(myValues);
            }
            return true;
        }
        #endregion

        #region Get values from IUnitObject

        /// <summary>
        /// Get data in interface unit system, which is defined by context work system.
        /// </summary>
        /// <param name="nameUnitObject">string name of control</param>
        /// <returns></returns>
        public double GetDataInterface(string nameUnitObject)
        {
            return GetDataInterface(GetObject(nameUnitObject));

        }

        /// <summary>
        /// Get data in interface unit system, which is defined by context work system.
        /// </summary>
        /// <param name="myUnitObject">IUnitObject</param>
        /// <returns></returns>
        public double GetDataInterface(IUnitObject myUnitObject)
        {
            return GetDataInterface(GetObject(myUnitObject));
        }

        /// <summary>
        /// Returns 0.0 for an unknown control, a text box, a control not in the Ok or Warning
        /// state, or any exception during conversion. Callers cannot tell a real zero from these
        /// cases.
        /// </summary>
        private double GetDataInterface(FormsControlData fcd)
        {
            try
            {
                if (fcd != null)
                {
                    IUnitObject UnitObject = fcd.UnitObject;
                    if ((UnitObject.GetState() == EControlState.Ok) || (UnitObject.GetState() == EControlState.Warning))
                    {
                        if (UnitObject.DataType != EControlType.TextBox)
                        {
                            double myValue = GetDataBase(fcd);

                            // User forms convert by interface name. Every other context converts
                            // by interface type.
                            if (m_interfaceType == REXInterfaceType.UserInterface) //fix for user forms interface
                                return ThisExtension.Units.Interface(myValue, fcd.nameUnit, fcd.power, m_interfaceName);
                            else
                                return ThisExtension.Units.Interface(myValue, fcd.nameUnit, fcd.power, m_interfaceType);
                        }
                    }
                }
            }
            catch { }
            return 0.0;
        }

        /// <summary>
        /// Get data in interface unit system, which is defined by context work system.
        /// </summary>
        /// <param name="nameUnitObject">string name of control</param>
        /// <returns></returns>
        public List<double> GetComplexDataInterface(string nameUnitObject)
        {
            return GetComplexDataInterface(GetObject(nameUnitObject));
        }

        /// <summary>
        /// Get data in interface unit system, which is defined by context work system.
        /// </summary>
        /// <param name="myUnitObject">IUnitObject</param>
        /// <returns></returns>
        public List<double> GetComplexDataInterface(IUnitObject myUnitObject)
        {
            return GetComplexDataInterface(GetObject(myUnitObject));
        }

        /// <summary>
        /// Each element is taken to base units and then to interface units. An empty list means the
        /// value was not available.
        /// </summary>
        private List<double> GetComplexDataInterface(FormsControlData fcd)
        {
            List<double> myList = new List<double>();
            try
            {
                if (fcd != null)
                {
                    IUnitObject UnitObject = fcd.UnitObject;
                    if ((UnitObject.GetState() == EControlState.Ok) || (UnitObject.GetState() == EControlState.Warning))
                    {
                        if (UnitObject.DataType != EControlType.TextBox)
                        {
                            List<double> myValues = GetComplexDataBase(fcd);
                            foreach (double myValue in myValues)
                            {

                                if (m_interfaceType == REXInterfaceType.UserInterface) //fix for user forms interface
                                    myList.Add(ThisExtension.Units.Interface(myValue, fcd.nameUnit, fcd.power, m_interfaceName));
                                else
                                    myList.Add(ThisExtension.Units.Interface(myValue, fcd.nameUnit, fcd.power, m_interfaceType));

                            }
                        }
                    }
                }
            }
            catch { }
            return myList;
        }

        /// <summary>
        /// Get data in Base unit system.
        /// </summary>
        /// <param name="nameUnitObject">string name of control</param>
        /// <returns></returns>
        public List<double> GetComplexDataBase(string nameUnitObject)
        {
            return GetComplexDataBase(GetObject(nameUnitObject));
        }

        /// <summary>
        /// Get data in Base unit system.
        /// </summary>
        /// <param name="myUnitObject">IUnitObject</param>
        /// <returns></returns>
        public List<double> GetComplexDataBase(IUnitObject myUnitObject)
        {
            return GetComplexDataBase(GetObject(myUnitObject));
        }

        /// <summary>
        /// Returns an empty list in all the cases where GetDataBase returns 0.0.
        /// </summary>
        private List<double> GetComplexDataBase(FormsControlData fcd)
        {
            List<double> myList = new List<double>();
            try
            {
                if (fcd != null)
                {
                    IUnitObject UnitObject = fcd.UnitObject;
                    if ((UnitObject.GetState() == EControlState.Ok) || (UnitObject.GetState() == EControlState.Warning))
                    {
                        if (UnitObject.DataType != EControlType.TextBox)
                        {
                            List<double> myValues = UnitObject.GetComplexDoubleValue();
                            foreach (double myValue in myValues)
                            {
                                if (IsDisplayDef(fcd))
                                {
                                    myList.Add(ThisExtension.Units.CalculateToBase(myValue, fcd.power, fcd.displayUnitDef.UnitDefinition));
                                }
                                else
                                {
                                    myList.Add(ThisExtension.Units.Base(myValue, fcd.nameUnit, fcd.power));
                                }
                            }
                        }
                    }
                }

            }
            catch { }
            return myList;
        }

        /// <summary>
        /// Get data in Base unit system.
        /// </summary>
        /// <param name="nameUnitObject">string name of control</param>
        /// <returns></returns>
        public double GetDataBase(string nameUnitObject)
        {
            return GetDataBase(GetObject(nameUnitObject));
        }

        /// <summary>
        /// Get data in Base unit system.
        /// </summary>
        /// <param name="myUnitObject">IUnitObject</param>
        /// <returns></returns>
        public double GetDataBase(IUnitObject myUnitObject)
        {
            return GetDataBase(GetObject(myUnitObject));
        }

        /// <summary>
        /// Returns the control value converted to base units. A display definition with a unit
        /// string takes precedence over the registered unit name and power.
        /// </summary>
        private double GetDataBase(FormsControlData fcd)
        {
            try
            {
                if (fcd != null)
                {
                    IUnitObject UnitObject = fcd.UnitObject;

                    if ((UnitObject.GetState() == EControlState.Ok) || (UnitObject.GetState() == EControlState.Warning))
                    {
                        if (UnitObject.DataType != EControlType.TextBox)
                        {
                            // The display definition applies only when its UnitDefinition is not
                            // empty, which IsDisplayDef checks.
                            if (IsDisplayDef(fcd))
                            {
                                return ThisExtension.Units.CalculateToBase(UnitObject.GetValue(), fcd.power, fcd.displayUnitDef.UnitDefinition);
                            }
                            else
                            {
                                return ThisExtension.Units.Base(UnitObject.GetValue(), fcd.nameUnit, fcd.power);
                            }
                        }
                    }
                }
            }
            catch { }
            return 0.0;
        }

        /// <summary>
        /// Get data in Display unit system.
        /// </summary>
        /// <param name="nameUnitObject">string name of control</param>
        /// <returns></returns>
        public double GetDataDisplay(string nameUnitObject)
        {
            return GetDataDisplay(GetObject(nameUnitObject));
        }

        /// <summary>
        /// Get data in Display unit system.
        /// </summary>
        /// <param name="myUnitObject">IUnitObject</param>
        /// <returns></returns>
        public double GetDataDisplay(IUnitObject myUnitObject)
        {
            return GetDataDisplay(GetObject(myUnitObject));
        }

        private double GetDataDisplay(FormsControlData fcd)
        {
            try
            {
                if (fcd != null)
                {
                    IUnitObject UnitObject = fcd.UnitObject;
                    if ((UnitObject.GetState() == EControlState.Ok) || (UnitObject.GetState() == EControlState.Warning))
                    {
                        if (UnitObject.DataType != EControlType.TextBox)
                        {
                            return UnitObject.GetValue();
                        }
                    }
                }
            }
            catch { }
            return 0.0;
        }

        /// <summary>
        /// Get data in Display unit system.
        /// </summary>
        /// <param name="nameUnitObject">string name of control</param>
        /// <returns></returns>
        public List<double> GetComplexDataDisplay(string nameUnitObject)
        {
            return GetComplexDataDisplay(GetObject(nameUnitObject));
        }

        /// <summary>
        /// Get data in Display unit system.
        /// </summary>
        /// <param name="myUnitObject">IUnitObject</param>
        /// <returns></returns>
        public List<double> GetComplexDataDisplay(IUnitObject myUnitObject)
        {
            return GetComplexDataDisplay(GetObject(myUnitObject));
        }

        /// <summary>
        /// Returns the raw control values with no unit conversion.
        /// </summary>
        private List<double> GetComplexDataDisplay(FormsControlData fcd)
        {
            try
            {
                if (fcd != null)
                {
                    IUnitObject UnitObject = fcd.UnitObject;
                    if ((UnitObject.GetState() == EControlState.Ok) || (UnitObject.GetState() == EControlState.Warning))
                    {
                        if (UnitObject.DataType != EControlType.TextBox)
                        {
                            return UnitObject.GetComplexDoubleValue();
                        }
                    }
                }
            }
            catch { }
            return new List<double>();
        }

        /// <summary>
        /// Get data in Text unit system. It extracts values from user text.  
        /// </summary>
        /// <param name="nameUnitObject">string name of control</param>
        /// <returns></returns>
        public string GetDataText(string nameUnitObject)
        {
            return GetDataText(GetObject(nameUnitObject));
        }

        /// <summary>
        /// Get data in Text unit system. It extracts values from user text.  
        /// </summary>
        /// <param name="myUnitObject">IUnitObject</param>
        /// <returns></returns>
        public string GetDataText(IUnitObject myUnitObject)
        {
            return GetDataText(GetObject(myUnitObject));
        }

        private string GetDataText(FormsControlData fcd)
        {
            if (fcd != null)
            {
                return fcd.UnitObject.Text;
            }
            return "";
        }
        #endregion

        #region Set value to IUnitObject
        /// <summary>
        /// Set data in Interface unit system. It is recalculated to internal unit and this internal unit is propagate to the IUnitObject.
        /// </summary>
        /// <param name="nameUnitObject">string name of control</param>
        /// <param name="Value">New value in interface unit system</param>
        /// <returns></returns>
        public bool SetDataInterface(string nameUnitObject, double Value)
        {
            return SetDataInterface(GetObject(nameUnitObject), Value);
        }

        /// <summary>
        /// Set data in Interface unit system. It is recalculated to internal unit and this internal unit is propagate to the IUnitObject.
        /// </summary>
        /// <param name="myUnitObject">IUnitObject</param>
        /// <param name="Value">New value in interface unit system</param>
        /// <returns></returns>
        public bool SetDataInterface(IUnitObject myUnitObject, double Value)
        {
            return SetDataInterface(GetObject(myUnitObject), Value);
        }

        /// <summary>
        /// Converts an interface value to base units, and SetDataBase then converts it to display
        /// units. The conversion happens on every call, so a later unit change does not affect
        /// values set this way. Returns false for an unknown control or a text box.
        /// </summary>
        private bool SetDataInterface(FormsControlData fcd, double Value)
        {
            if ((fcd != null) && (fcd.UnitObject.DataType != EControlType.TextBox))
            {
                // While m_ObjectInit is true, UnitObject_TextChanged raises no OK or error events.
                // Each setter therefore sets it around a programmatic change, so that only user
                // edits are reported.
                m_ObjectInit = true;

                if (m_interfaceType == REXInterfaceType.UserInterface) //fix for user forms interface
                    Value = ThisExtension.Units.Base(Value, fcd.nameUnit, fcd.power, m_interfaceName);
                else
                    Value = ThisExtension.Units.Base(Value, fcd.nameUnit, fcd.power, m_interfaceType);

                SetDataBase(fcd, Value);

                // The flag is cleared here, after the nested SetDataBase has already cleared it on
                // its own.
                m_ObjectInit = false;
                return true;
            }
            return false;
        }

        /// <summary>
        /// Validate the value in Interface unit system. IUnitObject does not update value
        /// </summary>
        /// <param name="nameUnitObject">string name of control</param>
        /// <param name="Value">Value in interface unit system</param>
        /// <returns></returns>
        public bool ValidateDataInterface(string nameUnitObject, double Value)
        {
            return ValidateDataInterface(GetObject(nameUnitObject), Value);
        }

        /// <summary>
        /// Validate the value in Interface unit system. IUnitObject does not update value
        /// </summary>
        /// <param name="myUnitObject">IUnitObject</param>
        /// <param name="Value">Value in interface unit system</param>
        /// <returns></returns>
        public bool ValidateDataInterface(IUnitObject myUnitObject, double Value)
        {
            return ValidateDataInterface(GetObject(myUnitObject), Value);
        }

        /// <summary>
        /// Checks a value against the control's own rules without storing it. This needs a control
        /// that implements IUnitObject2.
        /// </summary>
        private bool ValidateDataInterface(FormsControlData fcd, double Value)
        {
            if (fcd != null)
            {
                var unitObject = fcd.UnitObject as IUnitObject2;

                if (unitObject == null)
                    return false;

                if (((IUnitObject)unitObject).DataType != EControlType.TextBox)
                {
                    // This path always uses the unit name and power, never the display definition.
                    // SetDataBase, which runs next, does use the display definition.
                    if (m_interfaceType == REXInterfaceType.UserInterface) //fix for user forms interface
                        Value = ThisExtension.Units.Base(Value, fcd.nameUnit, fcd.power, m_interfaceName);
                    else
                        Value = ThisExtension.Units.Base(Value, fcd.nameUnit, fcd.power, m_interfaceType);
                    return ValidateDataBase(fcd, Value);
                }
            }
            return false;
        }

        /// <summary>
        /// Set data in Interface unit system. It is recalculated to internal unit and this internal unit is propagate to the IUnitObject.
        /// </summary>
        /// <param name="nameUnitObject">string name of control</param>
        /// <param name="Value">New value in interface unit system</param>
        /// <returns></returns>
        public bool SetComplexDataInterface(string nameUnitObject, List<double> Value)
        {
            return SetComplexDataInterface(GetObject(nameUnitObject), Value);
        }

        /// <summary>
        /// Set data in Interface unit system. It is recalculated to internal unit and this internal unit is propagate to the IUnitObject.
        /// </summary>
        /// <param name="myUnitObject">IUnitObject</param>
        /// <param name="Value">New value in interface unit system</param>
        /// <returns></returns>
        public bool SetComplexDataInterface(IUnitObject myUnitObject, List<double> Value)
        {
            return SetComplexDataInterface(GetObject(myUnitObject), Value);
        }

        private bool SetComplexDataInterface(FormsControlData fcd, List<double> Value)
        {
            if ((fcd != null) && (fcd.UnitObject.DataType != EControlType.TextBox))
            {
                m_ObjectInit = true;
                List<double> myValues = new List<double>();
                foreach (double myValue in Value)
                {
                    if (m_interfaceType == REXInterfaceType.UserInterface) //fix for user forms interface
                        myValues.Add(ThisExtension.Units.Base(myValue, fcd.nameUnit, fcd.power, m_interfaceName));
                    else
                        myValues.Add(ThisExtension.Units.Base(myValue, fcd.nameUnit, fcd.power, m_interfaceType));
                }
                SetComplexDataBase(fcd, myValues);

                m_ObjectInit = false;
                return true;
            }
            return false;
        }


        /// <summary>
        /// Set data in Base unit system. Internal value is propagate to the IUnitObject.
        /// </summary>
        /// <param name="nameUnitObject">string name of control</param>
        /// <param name="Value">New value in base unit system</param>
        /// <returns></returns>
        public bool SetComplexDataBase(string nameUnitObject, List<double> Value)
        {
            return SetComplexDataBase(GetObject(nameUnitObject), Value);
        }

        /// <summary>
        /// Set data in Base unit system. Internal value is propagate to the IUnitObject.
        /// </summary>
        /// <param name="myUnitObject">IUnitObject</param>
        /// <param name="Value">New value in base unit system</param>
        /// <returns></returns>
        public bool SetComplexDataBase(IUnitObject myUnitObject, List<double> Value)
        {
            return SetComplexDataBase(GetObject(myUnitObject), Value);
        }

        private bool SetComplexDataBase(FormsControlData fcd, List<double> Value)
        {
            if (fcd != null)
            {
                IUnitObject UnitObject = fcd.UnitObject;
                if (UnitObject.DataType != EControlType.TextBox)
                {
                    m_ObjectInit = true;
                    List<double> myValues = new List<double>();
                    foreach (double myValue in Value)
                    {
                        if (IsDisplayDef(fcd))
                        {
                            myValues.Add(ThisExtension.Units.CalculateFromBase(myValue, fcd.power, fcd.displayUnitDef.UnitDefinition));
                        }
                        else
                        {
                            myValues.Add(ThisExtension.Units.Display(myValue, fcd.nameUnit, fcd.power));
                        }
                    }
                    UnitObject.SetComplexValue(myValues);
                    m_ObjectInit = false;
                    return true;
                }
            }
            return false;
        }


        /// <summary>
        /// Set data in Base unit system. Internal value is propagate to the IUnitObject.
        /// </summary>
        /// <param name="nameUnitObject">string name of control</param>
        /// <param name="Value">New value in base unit system</param>
        /// <returns></returns>
        public bool SetDataBase(string nameUnitObject, double Value)
        {
            return SetDataBase(GetObject(nameUnitObject), Value);
        }

        /// <summary>
        /// Set data in Base unit system. Internal value is propagate to the IUnitObject.
        /// </summary>
        /// <param name="myUnitObject">IUnitObject</param>
        /// <param name="Value">New value in base unit system</param>
        /// <returns></returns>
        public bool SetDataBase(IUnitObject myUnitObject, double Value)
        {
            return SetDataBase(GetObject(myUnitObject), Value);
        }

        private bool SetDataBase(FormsControlData fcd, double Value)
        {
            if (fcd != null)
            {
                IUnitObject UnitObject = fcd.UnitObject;
                if (UnitObject.DataType != EControlType.TextBox)
                {
                    m_ObjectInit = true;
                    if (IsDisplayDef(fcd))
                    {
                        double tVal1 = ThisExtension.Units.CalculateFromBase(Value, fcd.power, fcd.displayUnitDef.UnitDefinition);
                        UnitObject.SetValue(tVal1);
                    }
                    else
                    {
                        double tVal1 = ThisExtension.Units.Display(Value, fcd.nameUnit, fcd.power);
                        UnitObject.SetValue(tVal1);
                    }
                    m_ObjectInit = false;
                    return true;
                }
            }
            return false;
        }


        /// <summary>
        /// Validate data in Base unit system. Internal value is not propagate to the IUnitObject.
        /// </summary>
        /// <param name="nameUnitObject">string name of control</param>
        /// <param name="Value">Value in base unit system</param>
        /// <returns></returns>
        public bool ValidateDataBase(string nameUnitObject, double Value)
        {
            return ValidateDataBase(GetObject(nameUnitObject), Value);
        }

        /// <summary>
        /// Validate data in Base unit system. Internal value is not propagate to the IUnitObject.
        /// </summary>
        /// <param name="myUnitObject">IUnitObject</param>
        /// <param name="Value">Value in base unit system</param>
        /// <returns></returns>
        public bool ValidateDataBase(IUnitObject myUnitObject, double Value)
        {
            return ValidateDataBase(GetObject(myUnitObject), Value);
        }

        /// <summary>
        /// Converts the base value to display units in the same way SetDataBase does, so a value
        /// that passes here is the same number the setter would write.
        /// </summary>
        private bool ValidateDataBase(FormsControlData fcd, double Value)
        {
            if (fcd != null)
            {
                var unitObject = fcd.UnitObject as IUnitObject2;

                if (unitObject == null)
                    return false;

                if (((IUnitObject)unitObject).DataType != EControlType.TextBox)
                {
                    m_ObjectInit = true;

                    if (IsDisplayDef(fcd))
                    {
                        double tVal1 = ThisExtension.Units.CalculateFromBase(Value, fcd.power, fcd.displayUnitDef.UnitDefinition);
                        bool result = unitObject.ValidateValue(tVal1);
                        m_ObjectInit = false;
                        return result;
                    }
                    else
                    {
                        double tVal1 = ThisExtension.Units.Display(Value, fcd.nameUnit, fcd.power);
                        bool result = unitObject.ValidateValue(tVal1);
                        m_ObjectInit = false;
                        return result;
                    }
                }
            }
            return false;
        }


        /// <summary>
        /// Set data in Display unit system. It is same unit type, but different power.  Internal value is propagate to the IUnitObject.
        /// </summary>
        /// <param name="nameUnitObject">string name of control</param>
        /// <param name="Value">New value in display unit system</param>
        /// <returns></returns>
        public bool SetDataDisplay(string nameUnitObject, double Value)
        {
            return SetDataDisplay(GetObject(nameUnitObject), Value);
        }

        /// <summary>
        /// Set data in Display unit system. It is same unit type, but different power.  Internal value is propagate to the IUnitObject.
        /// </summary>
        /// <param name="myUnitObject">IUnitObject</param>
        /// <param name="Value">New value in display unit system</param>
        /// <returns></returns>
        public bool SetDataDisplay(IUnitObject myUnitObject, double Value)
        {
            return SetDataDisplay(GetObject(myUnitObject), Value);
        }

        /// <summary>
        /// The value is passed to the control unchanged, so it must already be in the control's
        /// current display unit.
        /// </summary>
        private bool SetDataDisplay(FormsControlData fcd, double Value)
        {
            if (fcd != null)
            {
                IUnitObject UnitObject = fcd.UnitObject;
                if (UnitObject.DataType != EControlType.TextBox)
                {
                    m_ObjectInit = true;
                    UnitObject.SetValue(Value);
                    m_ObjectInit = false;
                    return true;
                }
            }
            return false;
        }


        /// <summary>
        /// Validate data in Display unit system. It is same unit type, but different power.  Internal value is not propagate to the IUnitObject.
        /// </summary>
        /// <param name="nameUnitObject">string name of control</param>
        /// <param name="Value">Value in display unit system</param>
        /// <returns></returns>
        public bool ValidateDataDisplay(string nameUnitObject, double Value)
        {
            return ValidateDataDisplay(GetObject(nameUnitObject), Value);
        }

        /// <summary>
        /// Validate data in Display unit system. Internal value is not propagate to the IUnitObject.
        /// </summary>
        /// <param name="myUnitObject">IUnitObject</param>
        /// <param name="Value">Value in display unit system</param>
        /// <returns></returns>
        public bool ValidateDataDisplay(IUnitObject myUnitObject, double Value)
        {
            return ValidateDataDisplay(GetObject(myUnitObject), Value);
        }

        private bool ValidateDataDisplay(FormsControlData fcd, double Value)
        {
            if (fcd != null)
            {
                var unitObject = fcd.UnitObject as IUnitObject2;

                if (unitObject == null)
                    return false;

                if (((IUnitObject)unitObject).DataType != EControlType.TextBox)
                {
                    return unitObject.ValidateValue(Value);
                }
            }
            return false;
        }


        /// <summary>
        /// Set data in Display unit system. It is same unit type, but different power. 
        /// </summary>
        /// <param name="nameUnitObject">string name of control</param>
        /// <param name="Value">New values in display unit system</param>
        /// <returns></returns>
        public bool SetComplexDataDisplay(string nameUnitObject, List<double> Value)
        {
            return SetComplexDataDisplay(GetObject(nameUnitObject), Value);
        }

        /// <summary>
        /// Set data in Display unit system. It is same unit type, but different power. 
        /// </summary>
        /// <param name="myUnitObject">IUnitObject</param>
        /// <param name="Value">New values in display unit system</param>
        /// <returns></returns>
        public bool SetComplexDataDisplay(IUnitObject myUnitObject, List<double> Value)
        {
            return SetComplexDataDisplay(GetObject(myUnitObject), Value);
        }

        private bool SetComplexDataDisplay(FormsControlData fcd, List<double> Value)
        {
            if (fcd != null)
            {
                IUnitObject UnitObject = fcd.UnitObject;
                if (UnitObject.DataType != EControlType.TextBox)
                {
                    m_ObjectInit = true;
                    UnitObject.SetComplexValue(Value);
                    m_ObjectInit = false;
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Set text in control, it does not matter of the unit system.
        /// </summary>
        /// <param name="nameUnitObject">string name of control</param>
        /// <param name="Value">Value in display unit system</param>
        /// <returns></returns>
        public string SetDataText(string nameUnitObject, string Value)
        {
            return SetDataText(GetObject(nameUnitObject), Value);
        }

        /// <summary>
        /// Set text in control, it does not matter of the unit system.
        /// </summary>
        /// <param name="myUnitObject">IUnitObject</param>
        /// <param name="Value">Value in display unit system</param>
        /// <returns></returns>
        public string SetDataText(IUnitObject myUnitObject, string Value)
        {
            return SetDataText(GetObject(myUnitObject), Value);
        }

        /// <summary>
        /// Text is written even to numeric controls, and the return value is always empty.
        /// </summary>
        private string SetDataText(FormsControlData fcd, string Value)
        {
            if (fcd != null)
            {
                fcd.UnitObject.SetValue(Value);
            }
            return "";
        }

        #endregion

        #region Limit settings
        /// <summary>
        /// Set limits to the IUnitObject. These Limits are recalculated from Internal unit to Interface(context work) unit system. Change of the unit system
        /// does not affect the limits, because the conversion is done every call.  
        /// </summary>
        /// <param name="nameUnitObject">string name of control</param>
        /// <param name="CheckVal">true to check bounds</param>
        /// <param name="baseVal">Limit value</param>
        /// <returns></returns>
        public bool SetInterfaceMaxValue(string nameUnitObject, bool CheckVal, double baseVal)
        {
            return SetInterfaceMaxValue(GetObject(nameUnitObject), CheckVal, baseVal);
        }

        /// <summary>
        /// Set limits to the IUnitObject. These Limits are recalculated from Internal unit to Interface(context work) unit system. Change of the unit system
        /// does not affect the limits, because the conversion is done every call.  
        /// </summary>
        /// <param name="myUnitObject">Control</param>
        /// <param name="CheckVal">true to check bounds</param>
        /// <param name="baseVal">Limit value</param>
        /// <returns></returns>
        public bool SetInterfaceMaxValue(IUnitObject myUnitObject, bool CheckVal, double baseVal)
        {
            return SetInterfaceMaxValue(GetObject(myUnitObject), CheckVal, baseVal);
        }

        /// <summary>
        /// The limit is given in interface units. I2D converts it straight into the display units
        /// the control uses.
        /// </summary>
        private bool SetInterfaceMaxValue(FormsControlData fcd, bool CheckVal, double baseVal)
        {
            if (fcd != null)
            {
                m_ObjectInit = true;

                fcd.UnitObject.RangeMaxCheck = CheckVal;

                if (m_interfaceType == REXInterfaceType.UserInterface) //fix for user forms interface
                    fcd.UnitObject.RangeMax = ThisExtension.Units.I2D(baseVal, fcd.nameUnit, fcd.power, m_interfaceName);
                else
                    fcd.UnitObject.RangeMax = ThisExtension.Units.I2D(baseVal, fcd.nameUnit, fcd.power, m_interfaceType);


                m_ObjectInit = false;
                return true;
            }
            return false;
        }


        /// <summary>
        /// Set limits to the IUnitObject. These Limits are recalculated from Internal unit to Display unit system. 
        /// </summary>
        /// <param name="nameUnitObject">string name of control</param>
        /// <param name="CheckVal">true to check bounds</param>
        /// <param name="baseVal">Limit value</param>
        /// <returns></returns>
        public bool SetBaseMaxValue(string nameUnitObject, bool CheckVal, double baseVal)
        {
            return SetBaseMaxValue(GetObject(nameUnitObject), CheckVal, baseVal);
        }

        /// <summary>
        /// Set limits to the IUnitObject. These Limits are recalculated from Internal unit to Display unit system. 
        /// </summary>
        /// <param name="myUnitObject">Control</param>
        /// <param name="CheckVal">true to check bounds</param>
        /// <param name="baseVal">Limit value</param>
        /// <returns></returns>
        public bool SetBaseMaxValue(IUnitObject myUnitObject, bool CheckVal, double baseVal)
        {
            return SetBaseMaxValue(GetObject(myUnitObject), CheckVal, baseVal);
        }

        /// <summary>
        /// The limit is given in base units, converted with the unit name and power. Any display
        /// definition is ignored here.
        /// </summary>
        private bool SetBaseMaxValue(FormsControlData fcd, bool CheckVal, double baseVal)
        {
            if (fcd != null)
            {
                m_ObjectInit = true;
                fcd.UnitObject.RangeMaxCheck = CheckVal;
                fcd.UnitObject.RangeMax = ThisExtension.Units.Display(baseVal, fcd.nameUnit, fcd.power);
                m_ObjectInit = false;
                return true;
            }
            return false;
        }

        /// <summary>
        /// Set limits to the IUnitObject. These Limits are recalculated from Internal unit to Interface(context work) unit system. Change of the unit system
        /// does not affect the limits, because the conversion is done every call.  
        /// </summary>
        /// <param name="nameUnitObject">string name of control</param>
        /// <param name="CheckVal">true to check bounds</param>
        /// <param name="baseVal">Limit value</param>
        /// <returns></returns>
        public bool SetInterfaceMinValue(string nameUnitObject, bool CheckVal, double baseVal)
        {
            return SetInterfaceMinValue(GetObject(nameUnitObject), CheckVal, baseVal);
        }

        /// <summary>
        /// Set limits to the IUnitObject. These Limits are recalculated from Internal unit to Interface(context work) unit system. Change of the unit system
        /// does not affect the limits, because the conversion is done every call.  
        /// </summary>
        /// <param name="myUnitObject">Control</param>
        /// <param name="CheckVal">true to check bounds</param>
        /// <param name="baseVal">Limit value</param>
        /// <returns></returns>
        public bool SetInterfaceMinValue(IUnitObject myUnitObject, bool CheckVal, double baseVal)
        {
            return SetInterfaceMinValue(GetObject(myUnitObject), CheckVal, baseVal);
        }

        private bool SetInterfaceMinValue(FormsControlData fcd, bool CheckVal, double baseVal)
        {
            if (fcd != null)
            {
                m_ObjectInit = true;

                fcd.UnitObject.RangeMinCheck = CheckVal;

                if (m_interfaceType == REXInterfaceType.UserInterface) //fix for user forms interface
                    fcd.UnitObject.RangeMin = ThisExtension.Units.I2D(baseVal, fcd.nameUnit, fcd.power, m_interfaceName);
                else
                    fcd.UnitObject.RangeMin = ThisExtension.Units.I2D(baseVal, fcd.nameUnit, fcd.power, m_interfaceType);


                m_ObjectInit = false;
                return true;
            }
            return false;
        }


        /// <summary>
        /// Set limits to the IUnitObject. These Limits are recalculated from Internal unit to Display unit system. 
        /// </summary>
        /// <param name="nameUnitObject">string name of control</param>
        /// <param name="CheckVal">true to check bounds</param>
        /// <param name="baseVal">Limit value</param>
        /// <returns></returns>
        public bool SetBaseMinValue(string nameUnitObject, bool CheckVal, double baseVal)
        {
            return SetBaseMinValue(GetObject(nameUnitObject), CheckVal, baseVal);
        }

        /// <summary>
        /// Set limits to the IUnitObject. These Limits are recalculated from Internal unit to Display unit system. 
        /// </summary>
        /// <param name="myUnitObject">Control</param>
        /// <param name="CheckVal">true to check bounds</param>
        /// <param name="baseVal">Limit value</param>
        /// <returns></returns>
        public bool SetBaseMinValue(IUnitObject myUnitObject, bool CheckVal, double baseVal)
        {
            return SetBaseMinValue(GetObject(myUnitObject), CheckVal, baseVal);
        }

        private bool SetBaseMinValue(FormsControlData fcd, bool CheckVal, double baseVal)
        {
            if (fcd != null)
            {
                m_ObjectInit = true;
                fcd.UnitObject.RangeMinCheck = CheckVal;
                fcd.UnitObject.RangeMin = ThisExtension.Units.Display(baseVal, fcd.nameUnit, fcd.power);
                m_ObjectInit = false;
                return true;
            }
            return false;
        }

        #endregion

        #region Change unit

        /// <summary>
        /// Call this method to recalculate values and limits of all controls to new unit system. Values are recalculated to internal Base unit and then to new unit.
        /// </summary>
        public void AfterParamsChange()
        {
            // This must follow BeforeParamsChange. Otherwise every control is restored from stale
            // saved values.
            foreach (FormsControlData fcd in m_ObjectControl.Values)
            {
                this.AfterParamsChange(fcd);
            }
        }

        /// <summary>
        /// Resets the control and sets its kind and format from the definition. Any Power above 1
        /// forces an up/down control whatever the display type is. If no rule matches, the kind
        /// stays TextBox. The getters and setters in this class ignore TextBox controls.
        /// </summary>
        void SetUnitObject(IUnitObject myUnitObject, DisplayDefinition displayDef)
        {
            myUnitObject.Reset();

            EControlType controlType = EControlType.TextBox;
            if (displayDef.DisplayType == REXUnitsDisplayTypes.UnitPower ||
                displayDef.Power > 1)
            {
                controlType = EControlType.NumericUpDown;
            }
            else if (displayDef.DisplayType == REXUnitsDisplayTypes.UnitText)
            {
                controlType = EControlType.Label;
            }
            else if (displayDef.DisplayType == REXUnitsDisplayTypes.Decimal)
            {
                controlType = EControlType.TextOnly;
            }
            else if (displayDef.DisplayType == REXUnitsDisplayTypes.Text)
            {
                controlType = EControlType.TextBox;
            }

            myUnitObject.DataType = controlType;

            if (String.IsNullOrEmpty(displayDef.Separator))
            {
                myUnitObject.Separator = displayDef.Separator;
            }
            else
            {
                myUnitObject.Separator = displayDef.Separator;
            }
            myUnitObject.EngineeringFormat = displayDef.EngineeringFormat;
            myUnitObject.RoundingIncrement = displayDef.RoundingIncrement;
            myUnitObject.UnitSymbol = displayDef.UnitSymbol;
        }

        void SetUnitObject(IUnitObject myUnitObject, string UnitName, Double Power)
        {
            SetUnitObject(myUnitObject, new DisplayDefinition(this.ThisExtension.Units, UnitName, Power));
        }


        /// <summary>
        /// Reapplies the current unit settings to one control, then restores its limits and value
        /// from the base-unit copies saved by BeforeParamsChange. Those copies are converted into
        /// the new display unit. If BeforeParamsChange has not run, fcd.val, min and max are still
        /// 0 and val_list is empty, and those are the values written back.
        /// </summary>
        bool AfterParamsChange(FormsControlData fcd)
        {
            IUnitObject myUnitObject = fcd.UnitObject;
            if (myUnitObject != null)
            {
                // SetUnitObject calls Reset on the control, so the range-check flags are read
                // first and passed back with the limits afterwards.
                var tVal1 = fcd.UnitObject.RangeMaxCheck;
                var tVal2 = fcd.UnitObject.RangeMinCheck;
                SetUnitObject(myUnitObject, fcd.nameUnit, fcd.power);
                // Limits are set before the value, so the value is checked against the limits in
                // the new unit rather than the old ones.
                SetBaseMaxValue(fcd, tVal1, fcd.max);
                SetBaseMinValue(fcd, tVal2, fcd.min);

                if (myUnitObject.Complex)
                {
                    SetComplexDataBase(myUnitObject, fcd.val_list);
                }
                else
                {
                    SetDataBase(myUnitObject, fcd.val);
                }
            }
            return false;
        }

        /// <summary>
        /// Call this method to backup current values and limits from Interface to Base system and back. This method have to be called always 
        /// before AfterParamsChange().
        /// </summary>
        public void BeforeParamsChange()
        {
            // Records every control in base units, so that AfterParamsChange can restore them
            // after the unit settings change.
            foreach (FormsControlData fcd in m_ObjectControl.Values)
            {
                this.BeforeParamsChange(fcd);
            }
        }

        /// <summary>
        /// Saves the value and limits of one control in base units, using the unit settings that
        /// are still active. This has to run before the settings change. A saved base value
        /// survives the switch, while a display value would be reinterpreted in the new unit.
        /// </summary>
        bool BeforeParamsChange(FormsControlData fcd)
        {
            IUnitObject myUnitObject = fcd.UnitObject;
            if (myUnitObject != null)
            {
                if (myUnitObject.Complex)
                {
                    fcd.val_list = GetComplexDataBase(myUnitObject);
                }
                else
                {
                    // GetDataBase returns 0.0 when the control is in an error state or is a text
                    // box, so 0 is what gets restored afterwards.
                    fcd.val = GetDataBase(myUnitObject);
                }
                // The limits are converted with the unit name even when the control uses a display
                // definition. The value, by contrast, goes through GetDataBase, which honours the
                // display definition.
                fcd.min = ThisExtension.Units.Base(myUnitObject.RangeMin, fcd.nameUnit, fcd.power);
                fcd.max = ThisExtension.Units.Base(myUnitObject.RangeMax, fcd.nameUnit, fcd.power);
                return true;
            }
            return false;
        }
        #endregion

        #region Event for IUnitObject

        /// <param name="sender"> Unit Object changed state</param>
        /// <param name="e">Event arguments</param>
        private void UnitObject_TextChanged(object sender, EventArgs e)
        {
            // m_ObjectInit also serves as a guard against re-entry: text changes raised by a
            // handler of these events are ignored.
            if (!m_ObjectInit)
            {
                m_ObjectInit = true;

                IUnitObject myControl = (IUnitObject)sender;
                if ((myControl.GetState() != EControlState.Ok) || (myControl.GetState() == EControlState.Warning))
                {
                    if (ControlUnitObjectError != null)
                    {
                        ControlUnitObjectError.Invoke(myControl);
                    }
                }
                else
                {
                    if (ControlUnitObjectOk != null)
                    {
                        ControlUnitObjectOk.Invoke(myControl);
                    }
                }
            }
            // The flag is cleared on every call, including calls made while a setter had raised
            // it.
            m_ObjectInit = false;
        }

        private void UnitObject_EnableChange(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Focus loss is forwarded on every call, whether or not m_ObjectInit is set.
        /// </summary>
        private void UnitObject_LostFocus(object sender, EventArgs e)
        {
            IUnitObject myControl = (IUnitObject)sender;
            if (ControlUnitObjectLostFocus != null)
            {
                ControlUnitObjectLostFocus.Invoke(myControl);
            }
        }
        #endregion

        #region
        /// <summary>
        /// Finds a control by its unique name, not by the key it was registered under. The
        /// dictionary is scanned in order and the first match is returned. Null means the control
        /// is not registered.
        /// </summary>
        private FormsControlData GetObject(IUnitObject myUnitObject)
        {
            Dictionary<string, FormsControlData>.Enumerator myEnum;
            KeyValuePair<string, FormsControlData> curr;
            myEnum = m_ObjectControl.GetEnumerator();

            while (myEnum.MoveNext())
            {
                curr = myEnum.Current;
                FormsControlData val = curr.Value;

                if (val.UnitObject.GetUniqueName().CompareTo(myUnitObject.GetUniqueName()) == 0)
                {
                    return val;
                }
            }
            return null;
        }

        /// <summary>
        /// Looks up a control by its registration key. Null means the name is not present.
        /// </summary>
        private FormsControlData GetObject(String name)
        {
            FormsControlData val = null;
            if (m_ObjectControl.TryGetValue(name, out val))
            {
                return val;
            }
            return null;
        }

        /// <summary>
        /// Splits a control Tag into a unit name and a power. The unit is the text before the first
        /// space, comma or dot, and the power is the first digit found after that separator. For
        /// example, "UC_Length 2" gives unit "UC_Length" and power 2. A tag with no separator
        /// becomes the unit as a whole, with power 1. A tag that starts with a separator gives an
        /// empty unit name.
        /// </summary>
        private void GetUnitandPowerformString(object str, out String unit, out int power)
        {
            int I = 0;
            unit = "";
            power = 1;
            if (str != null)
            {
                String sstr = str.ToString();
                unit = sstr;
                for (I = 0; I < sstr.ToString().Length; I++)
                {
                    string subStr = sstr.Substring(I, 1);
                    if (subStr == " " || subStr == "," || subStr == ".")
                    {
                        if (I >= 1)
                        {
                            unit = sstr.Substring(0, I);
                            break;
                        }
                        else
                        {
                            unit = "";
                            // An empty unit name makes ReadFromCategory treat the control as plain
                            // text.
                            break; // Name of unit can not start with " ,."
                        }
                    }
                }
                for (int J = I + 1; J < sstr.Length; J++)
                {
                    if (Int32.TryParse(sstr.Substring(J, 1), out power)) break;
                }
            }
        }

        /// <summary>
        /// A display definition is used only when it is present and names a unit. Otherwise
        /// conversions fall back to nameUnit and power.
        /// </summary>
        private bool IsDisplayDef(FormsControlData fcd)
        {
            if (fcd.displayUnitDef != null && !String.IsNullOrEmpty(fcd.displayUnitDef.UnitDefinition))
            {
                return true;
            }
            return false;
        }
        #endregion

    }
}
