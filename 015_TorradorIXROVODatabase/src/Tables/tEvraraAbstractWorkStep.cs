/*
 * Maps one step of a workflow plan: each step belongs to one tEvraraWorkflowPlan and may point to
 * a reminder group or user and to an internal or an external assignee group, all optional. Column
 * attributes keep the database names where they differ in case or spelling from the properties.
 */
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace Torrador.IXROVO.Database.Tables;

public class tEvraraAbstractWorkStep
{
    [Key]
    [Column("AbstractWorkStepID")]
    public int AbstractWorkStepId { get; set; }

    /// <summary>
    /// No ForeignKey attribute is needed here, because the EF Core convention pairs WorkflowPlanId
    /// with the WorkflowPlan navigation by name.
    /// </summary>
    [Column("WorkflowPlanID")]
    public int WorkflowPlanId { get; set; }

    [MaxLength(100)]
    public string Name { get; set; } = string.Empty;

    [MaxLength(2000)]
    public string? Description { get; set; }

    public int? Deadline { get; set; }

    /// <summary>
    /// Each ForeignKey string names the navigation below it; two navigations target tEvraraGroup, and
    /// these attributes keep them on separate columns.
    /// </summary>
    [Column("ReminderGroup")]
    [ForeignKey("ReminderGroup")]
    public int? ReminderGroupId { get; set; }

    public virtual tEvraraGroup? ReminderGroup { get; set; }

    [Column("ReminderUser")]
    [ForeignKey("ReminderUser")]
    public int? ReminderUserId { get; set; }

    public virtual tEvraraUser? ReminderUser { get; set; }

    [Column("AssignedToGroupExtern")]
    [ForeignKey("AssignedToGroupExtern")]
    public int? AssignedToGroupExternId { get; set; }

    public virtual tEvraraExternalGroup? AssignedToGroupExtern { get; set; }

    [Column("AssignedToGroup")]
    [ForeignKey("AssignedToGroup")]
    public int? AssignedToGroupId { get; set; }

    public virtual tEvraraGroup? AssignedToGroup { get; set; }

    /// <summary>
    /// These three node IDs have no navigation, so no relationship is declared for them.
    /// </summary>
    [Column("NodeID")]
    public int? NodeId { get; set; }

    [Column("DependentNodeIDStart")]
    public int? DependentNodeIdStart { get; set; }

    [Column("DependentNodeIDEnd")]
    public int? DependentNodeIdEnd { get; set; }

    /// <summary>
    /// The column is named isDaysCounter while the property is IsDayCounter, so renaming either
    /// side needs this attribute kept in step.
    /// </summary>
    [Column("isDaysCounter")]
    public bool IsDayCounter { get; set; }

    public bool? IsParallel { get; set; }

    public virtual tEvraraWorkflowPlan? WorkflowPlan { get; set; }
}
