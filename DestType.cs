/// <summary>
/// Serializable enum of two explicit values; none is zero.
/// </summary>
[System.Serializable]
public enum DestType {
	_Object = 1,
	AudioComponent = 2
}
