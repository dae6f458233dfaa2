/*
 * Read-only timetable entry exposing a description and a type string.
 */
using System;

namespace CaldaTia.Core.ViewModels.TimeTable.Dto;

public interface ITableDtoViewModel
{
    string Description { get; }
    string Type { get; }
}
