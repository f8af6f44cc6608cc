/// <summary>
/// None is zero, so a default value means no obstacle.
/// </summary>
public enum zhangai{
	None, z_qiche, z_penshui, z_fengsan, z_guntong,z_fei,
}
