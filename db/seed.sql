-- What lets a user in: one operator and one leader.
INSERT INTO m_user (user_id, password, user_name, leader_flag) VALUES
    ('user01', '1234', 'Operator', 0),
    ('leader01', '1234', 'Leader', 1);
