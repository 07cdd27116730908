/*
 * Holds the two fighters' avatar names and a repository, and LoadAvatars turns them into resolved
 * avatars. Each avatar is loaded by name, then its move references and each move's animation
 * references are loaded into the moves and anims arrays.
 */
using System;
using UnityEngine;
using ProtoBuf;

namespace tkd
{
	public class ArenaConfig
	{
		private Avatar _avatarNew0;
		private Avatar _avatarNew1;

		public string avatar0Name;
		public string avatar1Name;
		public Repository repository;

		/// <summary>
		/// Only ids 0 and 1 are valid; both return null until LoadAvatars has run.
		/// </summary>
		public Avatar GetAvatarNew( int id )
		{
			if ( id == 0 ) {
				return this._avatarNew0;
			} else if ( id == 1 ) {
				return this._avatarNew1;
			} else throw new IndexOutOfRangeException();
		}

		public void LoadAvatars( bool singlePlayerMode = false )
		{
			// Each side loads its configured avatar; only the second load uses the single-player
			// flag.
			this._avatarNew0 = repository.LoadAvatarNew( avatar0Name, false ); 
			this._avatarNew1 = repository.LoadAvatarNew( avatar1Name, singlePlayerMode ); 
			InitAvatar( _avatarNew0 );
			InitAvatar( _avatarNew1 );
		}

		/// <summary>
		/// Each moves entry matches its moveRefs entry index for index, and each anims entry
		/// matches its animRefs entry.
		/// </summary>
		private void InitAvatar( Avatar av )
		{
			av.moves = new Move[av.moveRefs.Length];
			for ( int i = 0; i < av.moves.Length; ++i ) {
				av.moves[i] = repository.LoadMove( av.moveRefs[i].name );
				av.moves[i].anims = new Anim[av.moves[i].animRefs.Length];
				for ( int j = 0; j < av.moves[i].anims.Length; ++j ) {
					av.moves[i].anims[j] = repository.LoadAnim( av.moves[i].animRefs[j] );
				}
			}
		}
	}
}
