/*
 * Lists the three military school branches: army, navy, airforce.
 */
namespace RalraZo.Buildings
{
    public enum SchoolType
    {
        Army, Navy, Airforce
    }

    
}
