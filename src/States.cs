// Each state of a state machine is the method that runs while it is current.
public delegate void StateAICustard();
public delegate void StatePlayerCustard();
public delegate void StateSceneMgrCustard();
public delegate void StateCustardMachine();
public delegate void StateNoonoo();
public delegate void StateGUIMgrCustard();
public delegate void StateGUIMenu();
