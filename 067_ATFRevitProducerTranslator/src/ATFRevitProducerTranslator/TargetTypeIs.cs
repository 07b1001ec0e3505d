/*
 * Wraps one TargetType and answers questions about its format category. It groups formats the same
 * way TargetTypeHelpers' incremental and snapshot validators do.
 */
namespace ATFRevitProducerTranslator
{
	internal struct TargetTypeIs
	{
		private readonly TargetType m_targetType;

		internal TargetTypeIs(TargetType targetType)
		{
			m_targetType = targetType;
		}

		internal bool Is(TargetType targetType)
		{
			return m_targetType == targetType;
		}

		internal bool IsMeshFormat()
		{
			return m_targetType == TargetType.STL || m_targetType == TargetType.OBJ;
		}

		/// <summary>
		/// ATFX and FDX are absent, so both return false here.
		/// </summary>
		internal bool DoesNotSupportIncremental()
		{
			return m_targetType == TargetType.SAT
				|| m_targetType == TargetType.STL
				|| m_targetType == TargetType.OBJ
				|| m_targetType == TargetType.ATFXML;
		}

		internal bool DoesNotSupportSnapshot()
		{
			return m_targetType == TargetType.SAT
				|| m_targetType == TargetType.STL
				|| m_targetType == TargetType.OBJ;
		}

		internal bool RequiresSnapshot()
		{
			return m_targetType == TargetType.UFCAD || m_targetType == TargetType.ATFX;
		}

		/// <summary>
		/// Groups UFCAD with FDX, the one format exempt from extension matching.
		/// </summary>
		internal bool IsUFCADOrFDX()
		{
			return m_targetType == TargetType.UFCAD || m_targetType == TargetType.FDX;
		}
	}
}
