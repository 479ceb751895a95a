/*
 * Describes the reply to a present-receive request as a protobuf-net message. It holds a required
 * remaining count and success flag, repeated lists of new characters, received presents and
 * errors, and an optional newly opened episode. The lists are created once and filled in place
 * because they have no setters, while the single episode stays null unless tag 4 arrives.
 */
using ProtoBuf;
using System;
using System.Collections.Generic;
using System.ComponentModel;
namespace App.Models
{
    [Serializable, ProtoContract(Name = @"ReceivePresentResult")]
    public  class ReceivePresentResult : IExtensible
    {
        private readonly List<NewCharacter> _newCharacter = new List<NewCharacter>();
        private readonly List<ReceivedPresent> _received = new List<ReceivedPresent>();
        /// <summary>
        /// Null matches DefaultValue(null) on newOpenEpisode, so a missing tag 4 leaves no episode,
        /// and a null episode is not written.
        /// </summary>
        private NewOpenCharacterEpisode _newOpenEpisode = null;
        /// <summary>
        /// One reply can carry several errors, unlike the guild and scout results, which hold a
        /// single Error.
        /// </summary>
        private readonly List<Error> _error = new List<Error>();
        private int _unreceivedCount;
        private bool _isSuccess;
        private IExtension extensionObject;
        /// <summary>
        /// Written as a varint under tag 1. With TwosComplement, a negative count would take ten
        /// bytes on the wire.
        /// </summary>
        [ProtoMember(1, IsRequired = true, Name=@"unreceivedCount", DataFormat = DataFormat.TwosComplement)]
        public int unreceivedCount
        {
            get { return _unreceivedCount; }
            set { _unreceivedCount = value; }
        }
        [ProtoMember(2, Name=@"newCharacter", DataFormat = DataFormat.Default)]
        public List<NewCharacter> newCharacter
        {
            get { return _newCharacter; }
        }
  
        [ProtoMember(3, Name=@"received", DataFormat = DataFormat.Default)]
        public List<ReceivedPresent> received
        {
            get { return _received; }
        }
  
        [ProtoMember(4, IsRequired = false, Name=@"newOpenEpisode", DataFormat = DataFormat.Default), DefaultValue(null)]
        public NewOpenCharacterEpisode newOpenEpisode
        {
            get { return _newOpenEpisode; }
            set { _newOpenEpisode = value; }
        }
        [ProtoMember(5, Name=@"error", DataFormat = DataFormat.Default)]
        public List<Error> error
        {
            get { return _error; }
        }
  
        [ProtoMember(6, IsRequired = true, Name=@"isSuccess", DataFormat = DataFormat.Default)]
        public bool isSuccess
        {
            get { return _isSuccess; }
            set { _isSuccess = value; }
        }
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }
}
