/*
 * Report kinds are numbered contiguously from 0, so the default value is PatientData.
 */
using Torrador.IXROVO.Database.Attributes;

namespace Torrador.IXROVO.Database.Enums
{
    public enum ReportTypeEnum
    {
        PatientData = 0,
        SimulationVariants = 1,
        WorkSteps = 2,
        ChangeLog = 3,
        Communication = 4
    }
}
