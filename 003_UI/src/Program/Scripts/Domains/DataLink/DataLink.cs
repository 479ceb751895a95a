/*
 * Linkage ID and password pair, with the time it was issued and its time limit, all fixed at
 * construction.
 */
using System;

namespace Program.Scripts.Domains.DataLink
{
	public class DataLink
	{
		public DataLink(
			string linkageID,
			string linkagePassword,
			DateTime issueTime,
			DateTime timeLimit
		)
		{
			LinkageID = linkageID;
			LinkagePassword = linkagePassword;
			IssueTime = issueTime;
			TimeLimit = timeLimit;
		}
		
		public string LinkageID { get; }
		
		public string LinkagePassword { get; }

		public DateTime IssueTime { get; }

		public DateTime TimeLimit { get; }
	}
}
