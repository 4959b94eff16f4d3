/*
 * Empty class with no properties, so it maps no view columns.
 */
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using Microsoft.EntityFrameworkCore;

namespace Torrador.IXROVO.Database.Views;

public class ViewComplaintList
{
}
