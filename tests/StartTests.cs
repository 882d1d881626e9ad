/*
 * For a new user, Play stays in Menu for the first second, then loads Game on level one with a
 * 20-second time board.
 */
using System.Linq;
using Example;
using UnityEngine;
using Xunit;

namespace Tests
{
	public class StartTests : Session
	{
		[Fact]
		public void PlayFromTheMenuStartsLevelOneForANewUser()
		{
			Start("Menu");
			Assert.Contains("Username: User 0", Screen());
			Host.Wait(1);
			Host.Click("Play");
			Assert.Equal("Menu", Application.loadedLevelName);
			Host.Wait(1);
			Assert.Equal("Game", Application.loadedLevelName);
			Host.Wait(0.5f);
			Assert.Equal(1, One<GameController>().Level.LevelNumber);
			Assert.Contains("TimeBoard: 0:20", Screen());
		}
	}
}
