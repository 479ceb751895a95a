/*
 * Reports whether refusing a guild entry succeeded, with an optional single Error that stays null
 * unless tag 2 is present.
 */
using ProtoBuf;
using System;
using System.ComponentModel;
namespace App.Models
{
    [Serializable, ProtoContract(Name = @"RefuseGuildEntryResult")]
    public  class RefuseGuildEntryResult : IExtensible
    {
        private bool _isSuccess;
        /// <summary>
        /// Null is also the DefaultValue, so a reply without an error writes only the isSuccess
        /// flag.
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
