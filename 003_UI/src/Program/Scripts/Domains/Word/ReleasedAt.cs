/*
 * Wraps the release timestamp of a word, fixed at construction.
 */
using System;
using App.Models;
using UnityEngine;

namespace Program.Scripts.Domains.Word
{
    public class ReleasedAt
    {
        readonly DateTime _dateTime;

        public ReleasedAt(DateTime dateTime)
        {
            _dateTime = dateTime;
        }
    }
}
