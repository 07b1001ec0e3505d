namespace Robin
{
    /// <summary>
    /// Predefined wall loads subnature
    /// </summary>
    public enum IGeoPredefinedSubnature
    {
        
	/// <summary>
	/// Values start at 1, not 0, and must keep the engine's numbering; do not renumber them.
	/// </summary>
	IGP_SUBNATURE_UNDEFINED                                      = 1, //Subnature undefined
	IGP_SELF_WEIGHT                                              = 2, //Self weight
	IGP_PARTITION_WALLS                                          = 3, //Partition walls
	IGP_FINISHING_LAYERS                                         = 4, //Finishing layers, etc
    };
}
