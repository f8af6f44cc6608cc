namespace Assets.Script
{
}
