/*
 * Event data holding the context ids selected in a chart. The single-id constructor wraps its id
 * in a one-element array, while the other constructor keeps the sequence reference it receives
 * without copying it.
 */
using System;
using System.Collections.Generic;

namespace Toolbox.General.Charts
{
    public class ChartSelectionChangedEventArgs : EventArgs
    {
        public ChartSelectionChangedEventArgs(int contextId)
        {
            SelectedContextIds = new[] {contextId};
        }

        public ChartSelectionChangedEventArgs(IEnumerable<int> items)
        {
            SelectedContextIds = items;
        }

        public IEnumerable<int> SelectedContextIds { get; private set; }
    }
}
