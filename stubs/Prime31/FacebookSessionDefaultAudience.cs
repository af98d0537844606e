// Stands in for Prime31's Facebook audience choice for publish permissions (FBManager.FBLoginPublish).
namespace Prime31
{
	public enum FacebookSessionDefaultAudience
	{
		Friends
	}
}
