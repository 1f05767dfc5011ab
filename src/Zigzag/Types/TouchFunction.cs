namespace Zigzag.Types
{
	//A function that a ZIRBlock sends when hit; the Editor leaves unset strings empty
	[System.Serializable]
	public class TouchFunction
	{
		public string targetTag = string.Empty;
		public string functionName = string.Empty;
		public string functionParameter = string.Empty;
	}
}
