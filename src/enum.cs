using UnityEngine;

/// <summary>
/// Values follow declaration order from 0, and there is no none member, so an unset Mat field reads
/// as red.
/// </summary>
public enum Mat
{
    red,
    violet,
    yellow,
    blue,
    green
}
//砖块掉落道具
public enum DropEffect
{
    // 不掉落任何道具
    no,
    // 随机回复弹珠
    addDiamond,
    // 增加1颗弹珠
    addOneBall,
    // 增加2颗弹珠
    addtwoBall,
    // 增加3颗弹珠
    addThreeBall,
    // 随机掉落道具
    randomItem,
    // 冰冻1个方块
    frostOneBrick,
    // 冰冻5个方块
    frostFiveBrick,
    // 爆炸1个方块
    bombOneBrick,
    // 爆炸5个方块
    bombFiveBrick,
    // 爆炸 一行方块+一列方块
    removeRowAndColBrick,
    // 爆炸 一行方块
    removeRowBrick,
    // 爆炸 一列方块
    removeColBrick,
    // 整体地图旋转180°（上下+左右）
    round,
    // 清除整个地图全部的砖块
    removeAll,
    // 减伤 随机刷新减伤砖块
    randomDamage,
    // （第一行去除） 右侧隐藏
    hideLastRight,
    // 全体下移一行
    moveUp,
    // 生成15个方块
    create15Brick,
    // 路径预判
    ballPath,
    // 随机生成道具·
    randomProp,
    //随机生成道具方块 优供随机降临地图中
    randomCreatePropBrick,
    //增加30颗弹珠
    add30Ball,
    // 撤回上一步
    undo,
    //看视频
    lookVideo,
}
// 分享得到方式
public enum GetWay
{
    //无
    no,
    // 购买
    buy,
    //视频
    video,
    //钻石
    diamond
}

// 小球出现的方式
public enum ToggleType
{
    no,
    // 小球皮肤
    ballFace,
    // 选关
    selectLevel,
    // 设置
    setting
}

// 砖块爆炸时的特效
public enum CrashEffect
{
    /// <summary>
    /// no is 0, so an unset CrashEffect field reads as no.
    /// </summary>
    no,
    //单行
    singleLineRow,
    //单列
    singleLineCol,
    //十字
    corss,
    //乱序
    disOrder,
    //有规律
    order,
    //旋转
    rotate,
    //吞噬
    devour,
    //转移
    transmit,
    //白光
    flash
}
// 小球掉落格子数量
public enum DropGrid
{
    /// <summary>
    /// Each member's value equals the count it names, so (int)DropGrid.three is 3; keep this order
    /// if the value is used as a number.
    /// </summary>
    none,
    one,
    two,
    three,
    four,

}

/// <summary>
/// no is 0, so an unset panel field reads as no.
/// </summary>
public enum UIPanelType
{
    no,
    // 进入游戏
    selectPanel,
    // 精力值界面
    EneryPanel,
    // 钻石兑换
    diamondPanel,
    // 购买道具道具
    buyPropPanel,
    // 选择小球皮肤
    selectBallFace,
    systemSettingPanel,
    daliyPanel,

}

// 道具消失的方式
public enum DisapperWay
{
    /// <summary>
    /// no is 0, so an unset DisapperWay field reads as no.
    /// </summary>
    no,
    // 下一回合
    nextRound,
    // 死亡
    die,
    // 激活下一个
    activatedNext,
    // 使用后
    used
}

/// <summary>
/// Values are implicit and follow declaration order from no = 0. Unity stores enum fields as
/// integers, so inserting a member shifts every later value saved in scenes and prefabs.
/// </summary>
public enum ItemType
{
    no,
    /// <summary>
    /// 加一颗弹藥
    /// </summary>
    addBallOne,
    /// <summary>
    /// 加两颗弹藥
    /// </summary>
    addBallTwo,
    /// <summary>
    /// 加三颗弹藥
    /// </summary>
    addBallThree,
    /// <summary>
    /// 列状道具
    /// </summary>
    colLine,
    /// <summary>
    /// 行状道具
    /// </summary>
    rowLine,
    /// <summary>
    /// 十字道具
    /// </summary>
    crossLine,
    /// <summary>
    /// 12灰色砖 不可破坏
    /// </summary>
    mapIron,
    /// <summary>
    /// 旋转灰色砖
    /// </summary>
    rotateTower,
    /// <summary>
    /// 十字上灰色砖
    /// </summary>
    crossGeDang,
    /// <summary>
    /// 灰色砖多个 含横显1竖1大砖砖
    /// </summary>
    yiGeDang,
    /// <summary>
    /// 三角灰色砖
    /// </summary>
    triangleGeDang,
    /// <summary>
    /// 阻止生成的砖块
    /// </summary>
    gifBox,
    /// <summary>
    /// 乱顺序道具k
    /// </summary>
    disOrder,
    /// <summary>
    /// 吞噬道具
    /// </summary>
    devour,
    /// <summary>
    /// 永久转换黑洞道具
    /// </summary>
    transformDevour,
    /// <summary>
    /// 半径最大道具mg
    /// </summary>
    allMapBomb,

    /// <summary>
    /// box12
    /// </summary>
    box,
    /// <summary>
    /// box12 灰色行x1x2 
    /// </summary>
    row1Col2,

    /// <summary>
    /// box12 左下申角砖
    /// </summary>
    leftBottomTriangle,
    /// <summary>
    /// box12 左上申角砖
    /// </summary>
    leftTopTriangle,
    /// <summary>
    /// box12 右下申角砖
    /// </summary>
    rightBottomTriangle,
    /// <summary>
    /// box12 右上申角砖
    /// </summary>
    rightTopTriangle,

    box22,


    /// <summary>
    /// 灰色道具 不可升级、爆炸
    /// </summary>
    propIron,
    /// <summary>
    /// 钻石砖块
    /// </summary>
    diamond,
    /// <summary>
    /// 闪烁砖块
    /// </summary>
    flashBox,
    /// <summary>
    /// 捆绑砖块
    /// </summary>
    fixedBox,
    /// <summary>
    /// 自爆砖块
    /// </summary>
    selfExplodeBox,
    /// <summary>
    /// 冻结砖块
    /// </summary>
    singleIceBox,
    /// <summary>
    /// 大范围冻结砖块
    /// </summary>
    multiIceBox,
    /// <summary>
    /// 穿刺砖块 单体
    /// </summary>
    singleArrowBox,
    /// <summary>
    /// 穿刺砖块 范围
    /// </summary>
    multiArrowBox,
    /// <summary>
    /// 十字激光砖块
    /// </summary>
    crossLaserBox,
    /// <summary>
    /// 行激光砖块
    /// </summary>
    rowLaserBox,
    /// <summary>
    /// 列激光砖块
    /// </summary>
    colLaserBox,
    /// <summary>
    /// 炸弹砖块
    /// </summary>
    littleBomb,
    /// <summary>
    /// box21
    /// </summary>
    row2Col1,
    /// <summary>
    /// box13
    /// </summary>
    row1Col3,
    /// <summary>
    /// box31
    /// </summary>
    row3Col1,
    /// <summary>
    /// box14
    /// </summary>
    row1Col4,
    /// <summary>
    /// box41
    /// </summary>
    row4Col1,
    /// <summary>
    /// box15
    /// </summary>
    row1Col5,
    /// <summary>
    /// box51
    /// </summary>
    row5Col1,
    //关闭状态铁门
    ironCloseBox,
    //打开状态铁门
    ironOpenBox,
    //冻结整体区域
    iceAllBrick,
    //冻结半个方块
    iceHalfBrick,
    //冻结小方块
    iceTinyBrick
}

// 砖块占用的格子范围
public enum Area
{
    no,
    row1col1,
    row1col2,
    row1col3,
    row1col4,
    row1col5,
    row2col1,
    row2col2,
    row3col1,
    row4col1,
    row5col1
}

// 无尽模式小球的难度等级
public enum BallGrade
{
    no,
    one,
    two,
    three,
    four,
    five,
    end
}
