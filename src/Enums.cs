//Ball类中可能遇到的状态

using UnityEngine;

public enum BallState{
	StateUp,//在桌子正面 完全静止
	StateDown,//掉落桌子下方
	FaqiuPlayer,//玩家发球球的状态
	FaqiuEnemy,//敌人发球球的状态
	AddForcePlayer,//沿力的方向运动,玩家控制
	AddForceEnemy,//沿力的方向运动,敌人控制
	DuringMove//正在运动中
}


public enum PlayerPaddleState{
	Reset,//替身桨复位
	Move,//替身桨在跟随状态
	FickBall//替身桨捡球状态
}

public enum EnemyPaddlleState{
	Null,
	faqiuMoveX,//替身桨移动到发球的X位置
	faqiuMoveYZ,//替身桨移动到发球的YZ平面的分量
	moveToHitBall,	//替身桨移动到击球点
	backToInitPos//替身桨回复原位
}

public enum AudioName
{
	paddle,
	table,
	applauseBig,
	boo,
	applauseSmall,
	button
}
public enum Index
{index_01=0,
   index_02,
}
public enum currentScene
{
	main = 0,
	quit,
	set,
	help,
	levelChoose,
	selectCountry,
	selectOpponent,
}
