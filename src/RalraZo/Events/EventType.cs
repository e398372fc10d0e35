namespace RalraZo.Events
{
    /// <summary>
    /// Represents the type of country event.
    /// </summary>
    public enum EventType
    {
        /// <summary>
        /// War has been declared.
        /// </summary>
        War_started,
        War = War_started,
        /// <summary>
        /// Independence has been declared.
        /// </summary>
        Independence_declared,
        /// <summary>
        /// War has been stopped.
        /// </summary>
        War_ended,
        Peace = War_ended,
        /// <summary>
        /// A country has annexed another country.
        /// </summary>
        Nation_annexed,
        Annex = Nation_annexed,
        /// <summary>
        /// A country has left the war.
        /// </summary>
        Left_war,
        Surrender = Left_war,
        /// <summary>
        /// A country has joined a war.
        /// </summary>
        Joined_war,
        /// <summary>
        /// Other event. 
        /// </summary>
        Other,
        Normal = Other,
        Historical,
        Main,
        Universal,
        Neutral,
        SocialProtests
    }
}
