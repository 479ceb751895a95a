/*
 * Data linkage screen. The linkage ID, password, issue time and time limit are read-only reactive
 * values the view subscribes to. It also holds the platform type and handlers for copying the ID,
 * copying the password and issuing a code.
 */
using System;
using UniRx;

namespace UI.Scripts.Interfaces.Other
{
    public interface IDataLinkageViewModel
    {
        IReadOnlyReactiveProperty<string> LinkageID { get; }
        IReadOnlyReactiveProperty<string> LinkagePassword { get; }

        IReadOnlyReactiveProperty<DateTime> IssueTime { get; }
        IReadOnlyReactiveProperty<DateTime> TimeLimit { get; }
        PlatformType PlatformType { get; }

        void OnClickIdCopyButton();
        void OnClickPasswordCopyButton();
        void OnClickCodeIssuanceButton();
    }
}
