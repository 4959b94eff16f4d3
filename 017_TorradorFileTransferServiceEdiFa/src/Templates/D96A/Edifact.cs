using EdiFabric.Core.Annotations.Edi;
using EdiFabric.Core.Model.Edi;

//// ReSharper disable InconsistentNaming

namespace Torrador.FileTransfer.Service.EdiFact.Templates.D96A
{
    #region A

    /// <summary>
    ///     EDIFACT custom data type A.
    /// </summary>
    [System.Serializable]
    public class EDIFACT_A
    {
    }
    #endregion

    #region AN

    /// <summary>
    ///     EDIFACT custom data type AN.
    /// </summary>
    [System.Serializable]
    public class EDIFACT_AN
    {
    }
    #endregion



    #region ID 1227

    /// <summary>
    ///     EDIFACT custom data type ID 1227.
    /// </summary>
    [EdiCodes(",1,2,3,4,5,6,7,8,9,", (string)null)]
    [System.Serializable]
    public class EDIFACT_ID_1227
    {
    }

    #endregion

    #region ID 2009

    /// <summary>
    ///     EDIFACT custom data type ID 2009.
    /// </summary>
    [EdiCodes(",1,10,11,12,2,3,4,5,6,7,8,9,", (string)null)]
    [System.Serializable]
    public class EDIFACT_ID_2009
    {
    }

    #endregion

    #region ID 2017

    /// <summary>
    ///     EDIFACT custom data type ID 2017.
    /// </summary>
    [EdiCodes(",A,B,C,D,E,F,G,H,Y,ZZZ,", (string)null)]
    [System.Serializable]
    public class EDIFACT_ID_2017
    {
    }

    #endregion

    #region ID 3045

    /// <summary>
    ///     EDIFACT custom data type ID 3045.
    /// </summary>
    [EdiCodes(",1,", (string)null)]
    [System.Serializable]
    public class EDIFACT_ID_3045
    {
    }

    #endregion

    #region ID 3285

    /// <summary>
    ///     EDIFACT custom data type ID 3285.
    /// </summary>
    [EdiCodes(",1,10,2,3,4,5,6,7,8,9,", (string)null)]
    [System.Serializable]
    public class EDIFACT_ID_3285
    {
    }

    #endregion

    #region ID 3301

    /// <summary>
    ///     EDIFACT custom data type ID 3301.
    /// </summary>
    [EdiCodes(",1,2,3,4,5,", (string)null)]
    [System.Serializable]
    public class EDIFACT_ID_3301
    {
    }

    #endregion

    #region ID 4055

    /// <summary>
    ///     EDIFACT custom data type ID 4055.
    /// </summary>
    [EdiCodes(",1,2,3,4,5,6,", (string)null)]
    [System.Serializable]
    public class EDIFACT_ID_4055
    {
    }

    #endregion

    #region ID 4277

    /// <summary>
    ///     EDIFACT custom data type ID 4277.
    /// </summary>
    [EdiCodes(",1,2,3,4,5,6,", (string)null)]
    [System.Serializable]
    public class EDIFACT_ID_4277
    {
    }

    #endregion

    #region ID 4343

    /// <summary>
    ///     EDIFACT custom data type ID 4343.
    /// </summary>
    [EdiCodes(",AA,AB,AC,AD,AF,AG,AI,AP,CA,CO,NA,RE,", (string)null)]
    [System.Serializable]
    public class EDIFACT_ID_4343
    {
    }

    #endregion

    #region ID 4347

    /// <summary>
    ///     EDIFACT custom data type ID 4347.
    /// </summary>
    [EdiCodes(",1,2,3,4,5,6,7,8,", (string)null)]
    [System.Serializable]
    public class EDIFACT_ID_4347
    {
    }

    #endregion

    #region ID 4403

    /// <summary>
    ///     EDIFACT custom data type ID 4403.
    /// </summary>
    [EdiCodes(",1,2,3,4,5,6,7,8,9,", (string)null)]
    [System.Serializable]
    public class EDIFACT_ID_4403
    {
    }

    #endregion
}
