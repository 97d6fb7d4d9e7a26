namespace RENTELIO.Reports.Models.Referee {
    /// <summary>
    /// Root of the nested data: creation metadata plus GameInformation, whose Referees list and
    /// OfficialEvaluation in turn hold Statistics and Penalties; every reference defaults to null,
    /// so a reader must null-check each level before going deeper.
    /// </summary>
    public class OfficialEvaluationModel {
        /// <summary>
        /// Empty constructor; all defaults come from the property initializers, which run before
        /// its body.
        /// </summary>
        public OfficialEvaluationModel() { }

        public string CreatedAt { get; set; } = null;
        public string CreatedBy { get; set; } = null;
        /// <summary>
        /// Defaults to false when no value is assigned.
        /// </summary>
        public bool Swedish { get; set; } = false;
        public OfficialEvaluationGameModel GameInformation { get; set; } = null;
    }

    /// <summary>
    /// GameDate and GameTime are plain strings with no initializer, so they start as null like the
    /// other reference properties here, while the numeric ids and numbers start at 0.
    /// </summary>
    public class OfficialEvaluationGameModel { 
        public int Id { get; set; } = 0;
        public int TournamentGroupId { get; set; } = 0;
        public int GroupNumber { get; set; } = 0;
        public string GroupDisplayName { get; set; } = null;
        public int GameNumber { get; set; } = 0;
        public string GameDate { get; set; }
        public string GameTime { get; set; }
        public string HomeTeamName { get; set; } = null;
        public string HomeTeamShortName { get; set; } = null;
        public string GuestTeamName { get; set; } = null;
        public string GuestTeamShortName { get; set; } = null;
        public string VenueName { get; set; } = null;
        public int VenueNumber { get; set; } = 0;

        /// <summary>
        /// Null until assigned, not an empty list, so iterating it needs a null check first.
        /// </summary>
        public System.Collections.Generic.List<OfficialEvaluationGameRefereeModel> Referees { get; set; } = null;
        public GameEvaluationModel OfficialEvaluation { get; set; } = null;
    }

    /// <summary>
    /// One referee or linesman of the evaluated game.
    /// </summary>
    public class OfficialEvaluationGameRefereeModel {
        public int Id { get; set; } = 0;
        public string RefereeType { get; set; } = null;
        public string Name { get; set; } = null;
    }

    /// <summary>
    /// Sort only holds a number and nothing in this type orders by it; Team starts null and the six
    /// counters start at zero.
    /// </summary>
    public class OfficialEvaluationRefereePenaltyModel {
        public int Sort { get; set; } = 0;
        public string Team { get; set; }
        public int P2 { get; set; }
        public int P5 { get; set; }
        public int P10 { get; set; }
        public int GM { get; set; }
        public int MP { get; set; }
        public int PS { get; set; }
    }

    public class GameEvaluationModel { 
        public int Id { get; set; } = 0;
        
        public int RefereeId { get; set; } = 0;
        public string RefereeType { get; set; } = null;
        public int SupervisorId { get; set; } = 0;
        public string Supervisor { get; set; } = null;
        /// <summary>
        /// The only nullable id here: null means no game type was set, which stays distinct from 0,
        /// unlike RefereeId and SupervisorId, which use 0 when unset.
        /// </summary>
        public int? OEGameTypeId { get; set; } = null;
        public string Strengths { get; set; } = null;
        public string Improvements { get; set; } = null;
        public string Notes { get; set; } = null;
        
        public GameEvaluationStatisticsModel Statistics { get; set; } = null;
        public System.Collections.Generic.List<OfficialEvaluationRefereePenaltyModel> Penalties { get; set; } = null;
    }

    /// <summary>
    /// Every value is held as text, so no numeric parsing or validation happens in this type; each
    /// stays null until set.
    /// </summary>
    public class GameEvaluationStatisticsModel {
        public string Result { get; set; } = null;
        public string PENTot { get; set; } = null;
        public string P1 { get; set; } = null;
        public string PENP1 { get; set; } = null;
        public string P2 { get; set; } = null;
        public string PENP2 { get; set; } = null;
        public string P3 { get; set; } = null;
        public string PENP3 { get; set; } = null;
        public string OT { get; set; } = null;
        public string PENOT { get; set; } = null;
        public string GWS { get; set; } = null;
        public string PENGWS { get; set; } = null;
    }
}
