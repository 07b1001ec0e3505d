namespace KernelOM {
    /// <remarks/>
    public enum IRobotProjectType {
        /// <remarks/>
        I_PT_FRAME_2D = 1,
        
        /// <remarks/>
        I_PT_TRUSS_2D = 2,
        
        /// <remarks/>
        I_PT_GRILLAGE = 3,
        
        /// <remarks/>
        I_PT_FRAME_3D = 4,
        
        /// <remarks/>
        I_PT_TRUSS_3D = 5,
        
        /// <remarks/>
        I_PT_PLATE = 6,
        
        /// <remarks/>
        I_PT_SHELL = 7,
        
        /// <remarks/>
        I_PT_AXISYMMETRIC = 8,
        
        /// <remarks/>
        I_PT_VOLUMETRIC = 9,
        
        /// <remarks/>
        I_PT_CONCRETE_BEAM = 10,
        
        /// <remarks/>
        I_PT_CONCRETE_COLUMN = 11,
        
        /// <remarks/>
        I_PT_FOUNDATION = 12,
        
        /// <remarks/>
        I_PT_PARAMETRIZED = 13,
        
        /// <remarks/>
        I_PT_STEEL_CONNECTION = 14,
        
        /// <remarks/>
        I_PT_SECTION = 15,
        
        /// <remarks/>
        I_PT_PLANE_STRESS = 16,
        
        /// <remarks/>
        I_PT_PLANE_DEFORMATION = 17,
        
        /// <remarks/>
        [System.Runtime.InteropServices.TypeLibVarAttribute(System.Runtime.InteropServices.TypeLibVarFlags.FHidden)]
        I_PT_DEEP_BEAM = 18,
        
        /// <remarks/>
        I_PT_CONCRETE_DEEP_BEAM = 18,
        
        /// <remarks/>
        I_PT_BUILDING = 19,
    }
}
