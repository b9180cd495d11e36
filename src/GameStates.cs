/// <summary>
/// Names the game flow states, covering menus, play, pause, death, finish, credits and None.
/// </summary>
public enum GameStates {
    GameStart,
    MoveMenu,
    MainMenu,
    Init,
    Menu,
    Game,
    Credits,
    Death,
    Finish,
    None,
    Pause,
    ResumeGame,
    RotateToMain,
    SeeMore,
}
