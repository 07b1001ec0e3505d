/// <summary>
/// Starts true and stays true only while every accumulated value is true.
/// </summary>
internal class LogicalAndAccumulator
{
	private bool m_value;

	internal LogicalAndAccumulator()
	{
		m_value = true;
	}

	internal bool GetValue()
	{
		return m_value;
	}

	internal void Accumulate(bool value)
	{
		m_value = m_value && value;
	}
}
