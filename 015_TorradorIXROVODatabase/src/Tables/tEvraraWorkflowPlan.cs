/*
 * Named workflow plan, keyed by WorkflowPlanID, that holds its abstract work steps through the
 * AbstractWorkSteps navigation.
 */
using System.ComponentModel.DataAnnotations;

namespace Torrador.IXROVO.Database.Tables;

public class tEvraraWorkflowPlan
{
    [Key]
    public int WorkflowPlanID { get; set; }

    public string Name { get; set; }

    public virtual List<tEvraraAbstractWorkStep> AbstractWorkSteps { get; set; }
}
