/*
 * Reports whether refusing a scout succeeded, as a required flag plus an optional Error under tag
 * 2.
 */
using ProtoBuf;
using System;
using System.ComponentModel;
namespace App.Models
{
    [Serializable, ProtoContract(Name = @"RefusedScoutResult")]
    public  class RefusedScoutResult : IExtensible
    {
        private bool _isSuccess;
        /// <summary>
        /// Starts null to match DefaultValue(null). A null error is left out when encoding, so
        /// isSuccess is then the only field written.
        /// </summary>
        private Error _error = null;
        private IExtension extensionObject;
        [ProtoMember(1, IsRequired = true, Name=@"isSuccess", DataFormat = DataFormat.Default)]
        public bool isSuccess
        {
            get { return _isSuccess; }
            set { _isSuccess = value; }
        }
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"error", DataFormat = global::ProtoBuf.DataFormat.Default), global::System.ComponentModel.DefaultValue(null)]
        public Error error
        {
            get { return _error; }
            set { _error = value; }
        }
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }
}
